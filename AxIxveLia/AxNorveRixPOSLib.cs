/*
 * Wraps a COM ActiveX control for Windows Forms and exposes its methods and two events to .NET
 * code. AttachInterfaces stores the hosted control's interface in ocx, and every public method
 * forwards its call to ocx unchanged. CreateSink then links an event multicaster to that interface
 * through a connection point, and the internal Raise methods pass events on to handlers added
 * through OnReadMSR and CheckPortNum. While ocx is null, each method throws instead of calling, so
 * callers must wait until the control has been created.
 */
using System.ComponentModel;

namespace AxIxveLia
{


    /// <summary>
    /// DefaultEvent makes OnReadMSR the event the designer selects by default, and ClsidAttribute
    /// holds the same class id that the constructor passes to AxHost.
    /// </summary>
    [DefaultEvent("OnReadMSR")]
    [DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{4a1e02db-f75b-4209-8777-e63ba2e4f3ce}")] 
public class AxNorveRixPOSLib : System.Windows.Forms.AxHost
{
    /// <summary>
    /// Stays null until the cast in AttachInterfaces succeeds, and every forwarding method checks
    /// it before use.
    /// </summary>
    private IxveLia._DKSNetPOSLib ocx ;
    /// <summary>
    /// Built in CreateSink with this wrapper as its constructor argument.
    /// </summary>
    private AxNorveRixPOSLibEventMulticaster eventMulticaster ;
    /// <summary>
    /// Holds the connection-point link that DetachSink disconnects, and stays null if CreateSink
    /// fails.
    /// </summary>
    private System.Windows.Forms.AxHost.ConnectionPointCookie cookie ;
    /// <summary>
    /// Backing delegate for OnReadMSR, changed only by that event's synchronized add and remove
    /// accessors.
    /// </summary>
    private _DKSNetPOSLibEvents_OnReadMSREventHandler _OnReadMSREvent ;
    private _DKSNetPOSLibEvents_CheckPortNumEventHandler _CheckPortNumEvent ;
    /// <summary>
    /// AxHost uses this class id to create the hosted control.
    /// </summary>
    public AxNorveRixPOSLib() : 
        base("4a1e02db-f75b-4209-8777-e63ba2e4f3ce")
    {
    }
    public event _DKSNetPOSLibEvents_OnReadMSREventHandler OnReadMSR
    {
        // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls on
        // the same wrapper run one at a time.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this._OnReadMSREvent+=value ;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this._OnReadMSREvent-=value ;
        }
    }
    public event _DKSNetPOSLibEvents_CheckPortNumEventHandler CheckPortNum
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this._CheckPortNumEvent+=value ;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this._CheckPortNumEvent-=value ;
        }
    }
    public virtual void ClosePort(
	)
    {
        // ocx is null before the control is created, or if the cast in AttachInterfaces failed.
        if((this.ocx == null))
        {
            // The exception records the member name and marks the failed access as a method call.
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClosePort", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.ClosePort();
    }
    public virtual void SetConfig(
	System.String log_path, 
	System.Int16 port_num, 
	System.Int32 baud_rate)
    {
        if((this.ocx == null))
        {
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetConfig", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        // The path, port number and baud rate are passed on without checks, so any range rules
        // belong to the control.
        this.ocx.SetConfig(log_path, port_num, baud_rate);
    }
    public virtual System.Int16 InitPrint(
	)
    {
        if((this.ocx == null))
        {
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InitPrint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
		// The Int16 is the control's own return value, returned without being interpreted.
		return this.ocx.InitPrint();
    }
    public virtual System.Int16 LineFeed(
	System.Int16 nCount)
    {
        if((this.ocx == null))
        {
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LineFeed", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
		return this.ocx.LineFeed(nCount);
    }
    public virtual System.Int16 CutPaper(
	)
    {
        if((this.ocx == null))
        {
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CutPaper", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
		return this.ocx.CutPaper();
    }
    public virtual System.Int16 OpenCashDrawer(
	)
    {
        if((this.ocx == null))
        {
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenCashDrawer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
		return this.ocx.OpenCashDrawer();
    }
    public virtual System.Int16 PrintString(
	System.String msg, 
	System.Int16 nFlag)
    {
        if((this.ocx == null))
        {
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
		return this.ocx.PrintString(msg, nFlag);
    }
    public virtual System.Int16 PrintImage(
	System.String bmp_path, 
	System.Int16 xcnt)
    {
        if((this.ocx == null))
        {
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
		return this.ocx.PrintImage(bmp_path, xcnt);
    }
    public virtual System.Int16 CheckPort(
	System.Int16 port_num, 
	System.Int32 baud_rate)
    {
        if((this.ocx == null))
        {
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
		return this.ocx.CheckPort(port_num, baud_rate);
    }
    public virtual System.Int16 CheckPortAll(
	System.Int32 baud_rate)
    {
        if((this.ocx == null))
        {
            throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckPortAll", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
        }
		return this.ocx.CheckPortAll(baud_rate);
    }
    /// <summary>
    /// Passes this.ocx to the cookie, so AttachInterfaces must already have set it; the typeof
    /// argument selects the event interface to connect to.
    /// </summary>
    protected override void CreateSink()
    {
        // Any exception is swallowed, which leaves cookie null, so the control still loads but no
        // events arrive.
        try
        {
            this.eventMulticaster = new AxNorveRixPOSLibEventMulticaster(this);
            this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(IxveLia._DKSNetPOSLibEvents));
        }
        catch (System.Exception)
        {
        }
    }
    protected override void DetachSink()
    {
        try
        {
            // Any exception here is swallowed, including one caused by a cookie left null by
            // CreateSink, so teardown carries on.
            this.cookie.Disconnect();
        }
        catch (System.Exception)
        {
        }
    }
    protected override void AttachInterfaces()
    {
        try
        {
            // If the cast throws, ocx keeps its null value and every later method call raises
            // InvalidActiveXStateException.
            this.ocx = ((IxveLia._DKSNetPOSLib)(this.GetOcx()));
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Invokes the handlers with the same sender and event object it received, and does nothing
    /// when no handler is attached.
    /// </summary>
    internal void RaiseOnOnReadMSR(object sender, _DKSNetPOSLibEvents_OnReadMSREvent e)
    {
        if ((this._OnReadMSREvent != null))
        {
            this._OnReadMSREvent(sender, e);
        }
    }
    internal void RaiseOnCheckPortNum(object sender, _DKSNetPOSLibEvents_CheckPortNumEvent e)
    {
        if ((this._CheckPortNumEvent != null))
        {
            this._CheckPortNumEvent(sender, e);
        }
    }
}
}
namespace AxIxveLia
{
/// <summary>
/// Handler signature for OnReadMSR, which receives the sender and an event object of the matching
/// type.
/// </summary>
public delegate void _DKSNetPOSLibEvents_OnReadMSREventHandler(object sender, _DKSNetPOSLibEvents_OnReadMSREvent e);
/// <summary>
///Delegate declaration
/// </summary>
public delegate void _DKSNetPOSLibEvents_CheckPortNumEventHandler(object sender, _DKSNetPOSLibEvents_CheckPortNumEvent e);
/// <summary>
///_DKSNetPOSLibEvents_CheckPortNumEvent
/// </summary>
public class _DKSNetPOSLibEvents_CheckPortNumEvent
{
    /// <summary>
    /// Public mutable field holding the port number supplied to the constructor.
    /// </summary>
    public short port;
    public _DKSNetPOSLibEvents_CheckPortNumEvent(short port)
    {
        this.port = port;
    }
}
}

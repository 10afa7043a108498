/*
 * Declares the COM interop types through which managed code calls a registered component and
 * receives its events. Outgoing calls go through NorveRixPOSLibClass, whose members have no
 * managed body and are bound to the component by DispId through the _DKSNetPOSLib dispatch
 * interface. Events flow the other way: the component calls the _DKSNetPOSLibEvents interface,
 * which _DKSNetPOSLibEvents_SinkHelper implements by forwarding each call to a delegate field.
 * _DKSNetPOSLibEvents_Event links adding and removing event handlers to the source interface and
 * to the provider type named in its attribute. Most calls return a short whose meaning comes from
 * the component, not from code here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IxveLia
{
    /// <summary>
    /// The component calls these methods as events occur. ClassInterfaceType.None gives the sink no
    /// class interface of its own, so COM sees only _DKSNetPOSLibEvents.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DKSNetPOSLibEvents_SinkHelper : _DKSNetPOSLibEvents
    {
        /// <summary>
        /// This field is public so the code that connects the sink can assign the handler. It stays
        /// null until then, and CheckPortNum checks for null before calling it.
        /// </summary>
        public _DKSNetPOSLibEvents_CheckPortNumEventHandler m_CheckPortNumDelegate;
        /// <summary>
        /// This field works like m_CheckPortNumDelegate, for card data. OnReadMSR reads it on each
        /// event.
        /// </summary>
        public _DKSNetPOSLibEvents_OnReadMSREventHandler m_OnReadMSRDelegate;
        /// <summary>
        /// Connection-point cookie for this sink's advise. It stays 0 until a connection is made
        /// and is needed to unadvise the same connection later.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Because the constructor is internal, only this assembly can create a sink. A new sink
        /// starts with no handlers and a cookie of 0, meaning it is not yet connected.
        /// </summary>
        internal _DKSNetPOSLibEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnReadMSRDelegate = null;
            this.m_CheckPortNumDelegate = null;
        }

        public void OnReadMSR(string data)
        {
            // Card-swipe data can arrive before any handler is attached, so a null check keeps
            // that from throwing.
            if (this.m_OnReadMSRDelegate != null)
            {
                // If several handlers were combined into this delegate, each runs in turn. An
                // exception thrown by a handler goes back to the caller of OnReadMSR.
                this.m_OnReadMSRDelegate(data);
            }
        }

        /// <summary>
        /// This is the same null-guarded forwarding as OnReadMSR. The short port value is passed on
        /// unchanged.
        /// </summary>
        public void CheckPortNum(short port)
        {
            if (this.m_CheckPortNumDelegate != null)
            {
                this.m_CheckPortNumDelegate(port);
            }
        }
    }

    /// <summary>
    /// Dispatch interface: calls are bound by DispId, so each DispId must match the component's
    /// type library even if a method is renamed or reordered here.
    /// </summary>
    [ComImport]
    [GuidAttribute("F7C061C5-27C6-4F29-9639-8A3439484689")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DKSNetPOSLib
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void ClosePort();

        /// <summary>
        /// The log path is marshalled as a BSTR. The port number and baud rate use the same types,
        /// short and int, that CheckPort takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetConfig([In, MarshalAs(UnmanagedType.BStr)] string log_path, short port_num, int baud_rate);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        short InitPrint();

        /// <summary>
        /// nCount is a short, so the largest count that can be passed is 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        short LineFeed(short nCount);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        short CutPaper();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        short OpenCashDrawer();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        short PrintString([In, MarshalAs(UnmanagedType.BStr)] string msg, short nFlag);

        /// <summary>
        /// The image is passed by file path as a BSTR, not as image data. The component resolves
        /// the path.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        short PrintImage([In, MarshalAs(UnmanagedType.BStr)] string bmp_path, short xcnt);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        short CheckPort(short port_num, int baud_rate);

        /// <summary>
        /// Unlike CheckPort, this call takes only a baud rate and no port number.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        short CheckPortAll(int baud_rate);
    }

    /// <summary>
    /// Creatable COM class for the control. Its members have no managed body, and every call is
    /// dispatched to the registered component.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [Guid("4A1E02DB-F75B-4209-8777-E63BA2E4F3CE")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfaces("IxveLia._DKSNetPOSLibEvents\0\0")]
    public class NorveRixPOSLibClass : _DKSNetPOSLib, NorveRixPOSLib, _DKSNetPOSLibEvents_Event
    {
        #region Methods
        /// <summary>
        /// These extern members are dispatched by the COM runtime to the component. Their DispIds
        /// repeat those of _DKSNetPOSLib, so a call through the class or through the interface
        /// reaches the same member.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ClosePort();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void SetConfig([In, MarshalAs(UnmanagedType.BStr)] string log_path, short port_num, int baud_rate);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short InitPrint();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short LineFeed(short nCount);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short CutPaper();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short OpenCashDrawer();

        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short PrintString([In, MarshalAs(UnmanagedType.BStr)] string msg, short nFlag);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern short PrintImage([In, MarshalAs(UnmanagedType.BStr)] string bmp_path, short xcnt);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short CheckPort(short port_num, int baud_rate);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short CheckPortAll(int baud_rate);
        #endregion

        /// <summary>
        /// Adding a handler here connects the event sink. With no handler, swipes are not
        /// delivered.
        /// </summary>
        public virtual extern event _DKSNetPOSLibEvents_OnReadMSREventHandler OnReadMSR;

        /// <summary>
        /// Like OnReadMSR, adding a handler here connects the sink for port-number events, which
        /// arrive with DispId 2.
        /// </summary>
        public virtual extern event _DKSNetPOSLibEvents_CheckPortNumEventHandler CheckPortNum;
    }


    /// <summary>
    /// ComVisible(false) keeps this delegate on the managed side. Its signature matches
    /// _DKSNetPOSLibEvents.CheckPortNum, so the sink can forward the call without conversion.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DKSNetPOSLibEvents_CheckPortNumEventHandler(short port);

    /// <summary>
    /// The MarshalAs on data matches the BSTR parameter of the event interface's OnReadMSR.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DKSNetPOSLibEvents_OnReadMSREventHandler([In, MarshalAs(UnmanagedType.BStr)] string data);

    /// <summary>
    /// The runtime uses this attribute to route handler add and remove on these events to the named
    /// provider type, which manages connections to the source interface.
    /// </summary>
    [ComEventInterface(typeof(_DKSNetPOSLibEvents), typeof(_DKSNetPOSLibEvents_EventProvider))]
    public interface _DKSNetPOSLibEvents_Event
    {
        event _DKSNetPOSLibEvents_OnReadMSREventHandler OnReadMSR;

        event _DKSNetPOSLibEvents_CheckPortNumEventHandler CheckPortNum;
    }

    /// <summary>
    /// Outgoing event interface. Its DispIds must match the component's event IDs, or events reach
    /// the wrong handler.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("B12797DA-81B6-406C-806B-F895636174A1")]
    public interface _DKSNetPOSLibEvents
    {
        /// <summary>
        /// The sink helper implements this method, so a DispId 1 call from the component reaches
        /// m_OnReadMSRDelegate.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnReadMSR([In, MarshalAs(UnmanagedType.BStr)] string data);

        /// <summary>
        /// A DispId 2 call from the component reaches m_CheckPortNumDelegate through the sink
        /// helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void CheckPortNum(short port);
    }

    /// <summary>
    /// Coclass interface; it adds no members to the dispatch interface.
    /// </summary>
    public interface NorveRixPOSLib : _DKSNetPOSLib
    {
    }

}

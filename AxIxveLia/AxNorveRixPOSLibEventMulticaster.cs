/*
 * Receives callbacks through the IxveLia._DKSNetPOSLibEvents interface and relays each one to the
 * owning AxNorveRixPOSLib, wrapping the callback's argument in an event object.
 */
#pragma warning disable 1591

namespace AxIxveLia
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Holds the string passed to OnReadMSR so handlers receive it as a public field.
    /// </summary>
    public class _DKSNetPOSLibEvents_OnReadMSREvent {
        public string data;
        public _DKSNetPOSLibEvents_OnReadMSREvent(string data) {
            this.data = data;
        }
    }
    
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the implemented events interface, not a
    /// generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxNorveRixPOSLibEventMulticaster : IxveLia._DKSNetPOSLibEvents {
        
        private AxNorveRixPOSLib parent;
        
        public AxNorveRixPOSLibEventMulticaster(AxNorveRixPOSLib parent) {
            this.parent = parent;
        }
        
        public virtual void OnReadMSR(string data) {
            _DKSNetPOSLibEvents_OnReadMSREvent e = new _DKSNetPOSLibEvents_OnReadMSREvent(data);
            // The parent is passed as sender, so handlers see the control rather than this relay.
            parent.RaiseOnOnReadMSR(parent, e);
        }
        
        public virtual void CheckPortNum(short port) {
            _DKSNetPOSLibEvents_CheckPortNumEvent e = new _DKSNetPOSLibEvents_CheckPortNumEvent(port);
            parent.RaiseOnCheckPortNum(parent, e);
        }
    }
}

#pragma warning restore 1591

/*
 * Callback signatures for received packets and connection-state changes, each keyed by socket ID.
 */
using VelteRel.Sol.Common.Net;

namespace VelteRel.Sol.Common.Device.AccessControl
{
    public delegate void DelegateReceiveData(int socketID, BasePacket dataPacket);
    public delegate void DelegateConnected(int socketID, CONNECTION_STATE state);
}

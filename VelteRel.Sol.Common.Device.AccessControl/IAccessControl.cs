/*
 * Contract for a networked door controller: connect by IP, port and tid, set door modes, manage
 * users and send raw BasePacket commands, while events report received packets and connection
 * changes.
 */
using System.Collections.Generic;

namespace VelteRel.Sol.Common.Device.AccessControl
{
    public interface IAccessControl
    {
        #region PROPERTY

        string IP { get; }
        int Port { get; }
        int SocketID { get; }
        /// <summary>
        /// These three settings are write-only, so the interface gives callers no way to read them
        /// back.
        /// </summary>
        int HeartbeatTime { set; }
        bool Reconnect { set; }
        int ReconnectTime { set; }

        #endregion

        #region METHOD

        void Connect(string ip, int port, int tid);
        void Close();
        bool IsConnect();
        void OpenDoor();
        void AlwaysOpenDoor();
        void AlwaysCloseDoor();
        void NomalDoor();
        void AddUser(string number);
        void AddUser(string number, string fingerData);
        void DeleteUser(string number);
        void DeleteAllUser();
        void Reject();

        List<string> GetUserList();
        int GetUserCount();

        void SendCommand(BasePacket command);

        event DelegateReceiveData OnReceiveData;
        event DelegateConnected OnConnected;

        #endregion
    }
}

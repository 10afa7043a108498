using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;

using VelteRel.Sol.Common.Net;

namespace VelteRel.Sol.Common.Device.AccessControl
{
    /// <summary>
    /// One networked door terminal over TCP. Connect raises OnConnected with CONNECTED, or with
    /// DISCONNECTED when the connection fails or later drops; with Reconnect set it then tries
    /// again every ReconnectTime ms. Every packet sent carries the tid given to Connect.
    /// </summary>
    public class AccessControlDevice : IAccessControl
    {
        static int lastSocketID = 0;

        readonly int socketID;
        readonly object sendLock = new object();
        readonly List<string> users = new List<string>();

        string ip;
        int port;
        int tid;
        int heartbeatTime = 0;
        bool reconnect = false;
        int reconnectTime = 5000;

        TcpClient client;
        Timer heartbeat;
        ManualResetEvent closing;

        public event DelegateReceiveData OnReceiveData;
        public event DelegateConnected OnConnected;

        public AccessControlDevice()
        {
            socketID = Interlocked.Increment(ref lastSocketID);
        }

        #region PROPERTY

        public string IP { get { return ip; } }
        public int Port { get { return port; } }
        public int SocketID { get { return socketID; } }
        public int HeartbeatTime { set { heartbeatTime = value; } }
        public bool Reconnect { set { reconnect = value; } }
        public int ReconnectTime { set { reconnectTime = value; } }

        #endregion

        #region CONNECTION

        /// <summary>
        /// The first attempt is made before Connect returns; receiving and reconnecting run on a
        /// background thread, which raises the events.
        /// </summary>
        public void Connect(string ip, int port, int tid)
        {
            Close();
            this.ip = ip;
            this.port = port;
            this.tid = tid;

            ManualResetEvent session = new ManualResetEvent(false);
            closing = session;
            TcpClient first = Open(session);
            if (first == null)
                RaiseConnected(CONNECTION_STATE.DISCONNECTED);

            if (first != null || reconnect)
            {
                Thread thread = new Thread(() => Run(first, session));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public void Close()
        {
            if (closing != null)
                closing.Set();
            Drop(null);
        }

        public bool IsConnect()
        {
            TcpClient current = client;
            return current != null && current.Connected;
        }

        // Connects and raises CONNECTED; null when the connection fails or the session has closed.
        TcpClient Open(ManualResetEvent session)
        {
            TcpClient connected = new TcpClient();
            try
            {
                connected.Connect(ip, port);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Connect() Error : " + ex.Message);
                connected.Close();
                return null;
            }

            lock (sendLock)
            {
                if (session.WaitOne(0))
                {
                    connected.Close();
                    return null;
                }
                client = connected;
                if (heartbeatTime > 0)
                    heartbeat = new Timer(t => SendCommand(new PK_DoorStatus()), null, heartbeatTime, heartbeatTime);
            }
            RaiseConnected(CONNECTION_STATE.CONNECTED);
            return connected;
        }

        // Stops the heartbeat and closes the connection, if it is still the given one (any, for null).
        void Drop(TcpClient dropped)
        {
            lock (sendLock)
            {
                if (dropped != null && client != dropped)
                    return;
                if (heartbeat != null)
                    heartbeat.Dispose();
                heartbeat = null;
                if (client != null)
                    client.Close();
                client = null;
            }
        }

        void Run(TcpClient connected, ManualResetEvent session)
        {
            while (true)
            {
                if (connected != null)
                {
                    Receive(connected);
                    if (session.WaitOne(0))
                        return;
                    Drop(connected);
                    RaiseConnected(CONNECTION_STATE.DISCONNECTED);
                    if (!reconnect)
                        return;
                }

                if (session.WaitOne(reconnectTime))
                    return;
                connected = Open(session);
            }
        }

        void RaiseConnected(CONNECTION_STATE state)
        {
            DelegateConnected handler = OnConnected;
            if (handler != null)
                handler(socketID, state);
        }

        #endregion

        #region RECEIVE

        // Reads until the connection drops or is closed, raising OnReceiveData for each packet.
        void Receive(TcpClient connected)
        {
            byte[] chunk = new byte[1024];
            List<byte> pending = new List<byte>();
            while (true)
            {
                int read;
                try
                {
                    read = connected.GetStream().Read(chunk, 0, chunk.Length);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Receive() Error : " + ex.Message);
                    return;
                }
                if (read <= 0)
                    return;

                for (int i = 0; i < read; i++)
                    pending.Add(chunk[i]);

                byte[] frame;
                while ((frame = CutFrame(pending)) != null)
                {
                    BasePacket packet = PacketConverter.BufferToPacket(frame, frame.Length);
                    DelegateReceiveData handler = OnReceiveData;
                    if (packet != null && handler != null)
                        handler(socketID, packet);
                }
            }
        }

        /// <summary>
        /// Takes the first whole frame off pending, dropping bytes that start none; null until
        /// one is whole.
        /// </summary>
        static byte[] CutFrame(List<byte> pending)
        {
            while (pending.Count > 0)
            {
                int length = FrameLength(pending);
                if (length == 0 || pending.Count < length)
                    return null;
                if (length < 0)
                {
                    pending.RemoveAt(0);
                    continue;
                }

                byte[] frame = pending.GetRange(0, length).ToArray();
                pending.RemoveRange(0, length);
                return frame;
            }
            return null;
        }

        /// <summary>
        /// The length of the frame starting the buffer; 0 when more bytes are needed to tell, -1
        /// when no frame starts there. A reply is 06 02 with its length in bytes 2-3; a
        /// certification frame is STX, ASCII digits, the read type, one more byte and ETX, and is
        /// cut by that shape because the read type can itself be 03.
        /// </summary>
        static int FrameLength(List<byte> buffer)
        {
            if (buffer[0] == 0x06)
            {
                if (buffer.Count > 1 && buffer[1] != 0x02)
                    return -1;
                if (buffer.Count < 4)
                    return 0;
                int length = buffer[2] * 256 + buffer[3];
                // The result byte at offset 6 must lie inside the frame.
                return length >= 7 ? length : -1;
            }

            if (buffer[0] == 0x02)
            {
                int pos = 1;
                while (pos < buffer.Count && buffer[pos] >= '0' && buffer[pos] <= '9')
                    pos++;
                if (pos == 1 && pos < buffer.Count)
                    return -1;
                if (buffer.Count < pos + 3)
                    return 0;
                return buffer[pos + 2] == 0x03 ? pos + 3 : -1;
            }

            return -1;
        }

        #endregion

        #region COMMAND

        public void OpenDoor()
        {
            SendCommand(new PK_DoorForceOpen());
        }

        public void AlwaysOpenDoor()
        {
            SendCommand(new PK_DoorAlwaysOpen());
        }

        public void AlwaysCloseDoor()
        {
            SendCommand(new PK_DoorAlwaysClose());
        }

        public void NomalDoor()
        {
            SendCommand(new PK_DoorModeNomal());
        }

        /// <summary>
        /// number is the card in hex, as PacketConverter writes it.
        /// </summary>
        public void AddUser(string number)
        {
            BasePacket packet = new PK_AddUser();
            packet.data = number;
            SendCommand(packet);
            Remember(number);
        }

        /// <summary>
        /// fingerData is the 570-byte template in hex (1140 characters).
        /// </summary>
        public void AddUser(string number, string fingerData)
        {
            BasePacket packet = new PK_AddUserFinger();
            packet.data = number;
            packet.data2 = fingerData;
            SendCommand(packet);
            Remember(number);
        }

        public void DeleteUser(string number)
        {
            BasePacket packet = new PK_DeleteUser();
            packet.data = number;
            SendCommand(packet);
            lock (users)
                users.Remove(number);
        }

        public void DeleteAllUser()
        {
            foreach (string number in GetUserList())
                DeleteUser(number);
        }

        public void Reject()
        {
            SendCommand(new PK_Certification_Fail());
        }

        /// <summary>
        /// The protocol has no command that lists a terminal's users: these are the numbers added
        /// through this object and not deleted since.
        /// </summary>
        public List<string> GetUserList()
        {
            lock (users)
                return new List<string>(users);
        }

        public int GetUserCount()
        {
            lock (users)
                return users.Count;
        }

        void Remember(string number)
        {
            lock (users)
            {
                if (!users.Contains(number))
                    users.Add(number);
            }
        }

        public void SendCommand(BasePacket command)
        {
            command.tid = tid;
            byte[] buffer = PacketConverter.PacketToBuffer(command);
            lock (sendLock)
            {
                try
                {
                    if (client == null)
                        throw new InvalidOperationException("not connected");
                    client.GetStream().Write(buffer, 0, buffer.Length);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("SendCommand() Error : " + ex.Message);
                }
            }
        }

        #endregion
    }
}

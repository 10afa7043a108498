/*
 * Each test plays the terminal's side. A loopback listener accepts the device's connection, and
 * the device's events go into blocking queues. This lets each test wait up to 5 seconds for the
 * next packet or connection state instead of polling. Dispose closes the device before stopping
 * the listener.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VelteRel.Sol.Common.Device.AccessControl;
using VelteRel.Sol.Common.Net;
using Xunit;

namespace AccessControl.Tests
{
    // The test holds the terminal's side of the connection.
    public class AccessControlDeviceTests : IDisposable
    {
        /// <summary>
        /// Port 0 makes the system pick a free port; ConnectTerminal reads it back from
        /// LocalEndpoint.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly AccessControlDevice device = new AccessControlDevice();
        readonly BlockingCollection<BasePacket> packets = new BlockingCollection<BasePacket>();
        readonly BlockingCollection<CONNECTION_STATE> states = new BlockingCollection<CONNECTION_STATE>();

        public AccessControlDeviceTests()
        {
            listener.Start();
            device.OnReceiveData += (id, packet) => packets.Add(packet);
            device.OnConnected += (id, state) => states.Add(state);
        }

        public void Dispose()
        {
            device.Close();
            listener.Stop();
        }

        TcpClient ConnectTerminal(int tid)
        {
            device.Connect(IPAddress.Loopback.ToString(), ((IPEndPoint)listener.LocalEndpoint).Port, tid);
            // AcceptTcpClient blocks until the device's connection arrives. With the 5-second
            // ReceiveTimeout, a read on the terminal side throws instead of hanging.
            TcpClient terminal = listener.AcceptTcpClient();
            terminal.ReceiveTimeout = 5000;
            return terminal;
        }

        static T Next<T>(BlockingCollection<T> items)
        {
            T item;
            // TryTake waits up to 5000 ms; on timeout the assert fails with "nothing arrived".
            Assert.True(items.TryTake(out item, 5000), "nothing arrived");
            return item;
        }

        [Fact]
        public void DoorCommandFrameArrivesWhole()
        {
            using (TcpClient terminal = ConnectTerminal(3))
            {
                device.OpenDoor();

                // A door command is 8 bytes. One Read can return fewer, so the loop keeps reading
                // until all of them are in. The tid 3 set on the expected packet matches the tid
                // given to Connect.
                byte[] frame = new byte[8];
                int read = 0;
                while (read < frame.Length)
                    read += terminal.GetStream().Read(frame, read, frame.Length - read);
                BasePacket expected = new PK_DoorForceOpen();
                expected.tid = 3;
                Assert.Equal(PacketConverter.PacketToBuffer(expected), frame);
            }
        }

        [Fact]
        public void CertificationAndReplyFramesBecomePackets()
        {
            using (TcpClient terminal = ConnectTerminal(3))
            {
                // A certification frame whose read type is 03 (BARCODE), then a reply with result 05,
                // written in two pieces that split the first frame.
                byte[] stream = new byte[] { 0x02 }.Concat(Encoding.ASCII.GetBytes("305419896"))
                    .Concat(new byte[] { 0x03, 0x00, 0x03 })
                    .Concat(new byte[] { 0x06, 0x02, 0x00, 0x09, 0x03, 0x10, 0x05, 0x29, 0x03 }).ToArray();
                // The 5-byte first write ends inside the card number, so the device must hold the
                // partial frame until the rest arrives.
                terminal.GetStream().Write(stream, 0, 5);
                Thread.Sleep(100);
                terminal.GetStream().Write(stream, 5, stream.Length - 5);

                BasePacket certification = Next(packets);
                Assert.Equal(PacketCommand.LOG_CERTIFICATION_REQ, certification.command);
                Assert.Equal("12345678", certification.data);
                Assert.Equal(ReadType.BARCODE, certification.readType);

                BasePacket reply = Next(packets);
                Assert.Equal(PacketCommand.USER_ADD, reply.command);
                Assert.Equal(CommandResult.EXIST_ID, reply.result);
            }
        }

        [Fact]
        public void UserListFollowsAddAndDelete()
        {
            device.AddUser("0A0B0C0D");
            device.AddUser("01020304", new string('0', 1140));
            // Adding the same card twice leaves one entry, and the list keeps the order of adding.
            // No terminal is connected in this test.
            device.AddUser("0A0B0C0D");
            Assert.Equal(new[] { "0A0B0C0D", "01020304" }, device.GetUserList());

            device.DeleteUser("0A0B0C0D");
            Assert.Equal(new[] { "01020304" }, device.GetUserList());

            device.AddUser("11111111");
            device.DeleteAllUser();
            Assert.Equal(0, device.GetUserCount());
        }

        [Fact]
        public void DroppedConnectionReconnects()
        {
            device.Reconnect = true;
            device.ReconnectTime = 100;
            TcpClient terminal = ConnectTerminal(3);
            Assert.Equal(CONNECTION_STATE.CONNECTED, Next(states));

            // Closing the terminal's end raises DISCONNECTED. With ReconnectTime 100, the device
            // connects again, and the accept below lets that connection complete.
            terminal.Close();
            Assert.Equal(CONNECTION_STATE.DISCONNECTED, Next(states));

            using (listener.AcceptTcpClient())
                Assert.Equal(CONNECTION_STATE.CONNECTED, Next(states));
        }
    }
}

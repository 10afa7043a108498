/*
 * Checks PacketConverter in both directions: PacketToBuffer on packet objects and BufferToPacket
 * on device frames. Outgoing frames, as asserted here, start with 0x06, 0x02, a two-byte
 * big-endian total length, the tid and the command byte. They end with a one-byte checksum and
 * 0x03.
 */
using System.Linq;
using System.Text;
using VelteRel.Sol.Common.Device.AccessControl;
using Xunit;

namespace AccessControl.Tests
{
    public class PacketConverterTests
    {
        /// <summary>
        /// Adds the first count bytes and keeps the low 8 bits, matching the checksum byte the
        /// frames carry.
        /// </summary>
        static byte Sum(byte[] buffer, int count)
        {
            return (byte)buffer.Take(count).Sum(b => b);
        }

        [Fact]
        public void DoorCommandFrame()
        {
            byte[] buffer = PacketConverter.PacketToBuffer(new PK_DoorForceOpen { tid = 7 });

            // Length 0x0008 is the whole 8-byte frame. The checksum covers the six bytes before
            // it: 6+2+0+8+7+0x38 = 79 (0x4F).
            Assert.Equal(new byte[] { 0x06, 0x02, 0x00, 0x08, 0x07, 0x38, Sum(buffer, 6), 0x03 }, buffer);
        }

        [Fact]
        public void AddUserWritesTheCardInGivenOrder()
        {
            byte[] buffer = PacketConverter.PacketToBuffer(new PK_AddUser { tid = 1, data = "0A0B0C0D" });

            Assert.Equal(24, buffer.Length);
            // The card hex text becomes bytes in the order written, with no reversal.
            Assert.Equal(new byte[] { 0x06, 0x02, 0x00, 24, 0x01, 0x10, 0x0A, 0x0B, 0x0C, 0x0D }, buffer.Take(10));
            // The 4-byte card is followed by 12 zero bytes, so summing only the first 10 bytes
            // gives the same checksum as summing all 22.
            Assert.All(buffer.Skip(10).Take(12), b => Assert.Equal(0, b));
            Assert.Equal(Sum(buffer, 10), buffer[22]);
            Assert.Equal(0x03, buffer[23]);
        }

        [Fact]
        public void AddUserFingerPlacesCardAndFingerprint()
        {
            // 570 bytes of i*7, truncated to a byte, give a varied pattern, which is passed in as
            // 1140 uppercase hex characters.
            byte[] finger = Enumerable.Range(0, 570).Select(i => (byte)(i * 7)).ToArray();
            string fingerHex = string.Concat(finger.Select(b => b.ToString("X2")));

            byte[] buffer = PacketConverter.PacketToBuffer(new PK_AddUserFinger { tid = 2, data = "01020304", data2 = fingerHex });

            // Length bytes 0x02, 0x52 read as 0x0252 = 594, the frame size: 6 header bytes, 16
            // card bytes, 570 fingerprint bytes, the checksum and 0x03.
            Assert.Equal(594, buffer.Length);
            Assert.Equal(new byte[] { 0x06, 0x02, 0x02, 0x52, 0x02, 0x40, 0x01, 0x02, 0x03, 0x04 }, buffer.Take(10));
            Assert.All(buffer.Skip(10).Take(12), b => Assert.Equal(0, b));
            Assert.Equal(finger, buffer.Skip(22).Take(570));
            Assert.Equal(Sum(buffer, 592), buffer[592]);
            Assert.Equal(0x03, buffer[593]);
        }

        [Fact]
        public void CertificationFrameBecomesRequest()
        {
            // Certification frames start with 0x02 and carry the ID as ASCII decimal. 305419896
            // equals 0x12345678, which is why the packet's data reads "12345678".
            byte[] frame = new byte[] { 0x02 }.Concat(Encoding.ASCII.GetBytes("305419896"))
                .Concat(new byte[] { (byte)'C', 0x00, 0x03 }).ToArray();

            BasePacket packet = PacketConverter.BufferToPacket(frame, frame.Length);

            Assert.IsType<PK_UserCertification>(packet);
            Assert.Equal(PacketCommand.LOG_CERTIFICATION_REQ, packet.command);
            Assert.Equal("12345678", packet.data);
            Assert.Equal(ReadType.CARD, packet.readType);
            Assert.Equal(CommandResult.SUCCESS, packet.result);
        }

        [Fact]
        public void ReplyFrameCarriesCommandAndResult()
        {
            // After the header come tid 9, command 0x10 (the same byte PK_AddUser sends) and
            // result 0x05, which is asserted as EXIST_ID.
            byte[] frame = { 0x06, 0x02, 0x00, 0x09, 0x09, 0x10, 0x05, 0x00, 0x03 };

            BasePacket packet = PacketConverter.BufferToPacket(frame, frame.Length);

            Assert.IsType<PK_AddUser>(packet);
            Assert.Equal(PacketCommand.USER_ADD, packet.command);
            Assert.Equal(CommandResult.EXIST_ID, packet.result);
            Assert.Equal(9, packet.tid);
        }

        [Fact]
        public void UnknownCommandOrUnreadableIdGivesNull()
        {
            // Command byte 0x77 has no matching packet type here, so conversion returns null
            // instead of throwing.
            byte[] frame = { 0x06, 0x02, 0x00, 0x09, 0x01, 0x77, 0x00, 0x00, 0x03 };

            Assert.Null(PacketConverter.BufferToPacket(frame, frame.Length));

            // The 'A' among the decimal digits makes the ID unreadable as a number, which also
            // gives null.
            byte[] certification = new byte[] { 0x02 }.Concat(Encoding.ASCII.GetBytes("3054A9896"))
                .Concat(new byte[] { (byte)'C', 0x00, 0x03 }).ToArray();

            Assert.Null(PacketConverter.BufferToPacket(certification, certification.Length));
        }
    }
}

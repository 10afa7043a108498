/*
 * Certification_Fail packet with an 8-byte frame: the 6 header bytes, checksum and ETX;
 * BufferToPacket replaces this size with the received length.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PK_Certification_Fail : BasePacket
    {
        public PK_Certification_Fail()
            : base()
        {
            command = PacketStruct.GetPacketCommand(Command.Certification_Fail);
            size = 8;
        }

        public override string ToString()
        {
            return base.ToString() + ", Certification_Fail";
        }
    }
}

/*
 * Certification_Success packet sized at 8 bytes, which fits only the 6 header bytes, the checksum
 * and ETX, with no payload between them.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PK_Certification_Success : BasePacket 
    {
        public PK_Certification_Success()
            : base()
        {
            command = PacketStruct.GetPacketCommand(Command.Certification_Success);
            size = 8;
        }

        public override string ToString()
        {
            return base.ToString() + ", Certification_Success";
        }
    }
}

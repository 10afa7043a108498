/*
 * Check_Version packet with an 8-byte frame, so PacketToBuffer writes just the header, the
 * checksum at index 6 and ETX at 7.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PK_ChcekVersion : BasePacket
    {
        public PK_ChcekVersion()
            : base()
        {
            command = PacketStruct.GetPacketCommand(Command.Check_Version);
            size = 8;
        }

        public override string ToString()
        {
            return base.ToString() + ", Check_Version";
        }

    }
}

/*
 * Add_User packet with a 24-byte frame: 6 header bytes, a 4-byte card number, zero padding,
 * checksum and ETX.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PK_AddUser : BasePacket
    {
        public PK_AddUser()
            : base()
        {
            command = PacketStruct.GetPacketCommand(Command.Add_User);
            size = 24;
        }

        public override string ToString()
        {
            return base.ToString() + ", Add_User";
        }
    }
}

/*
 * Delete_User packet of 12 bytes: 6 header bytes, a 4-byte card number, then the checksum at index
 * 10 and ETX at 11.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PK_DeleteUser : BasePacket
    {
        public PK_DeleteUser()
            : base()
        {
            command = PacketStruct.GetPacketCommand(Command.Delete_User);
            size = 12;
        }

        public override string ToString()
        {
            return base.ToString() + ", Delete_User";
        }
    }
}

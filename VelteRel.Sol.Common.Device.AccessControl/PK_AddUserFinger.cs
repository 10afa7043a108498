/*
 * Add_UserFinger packet of 594 bytes; after the card number and a 12-byte gap, 570 bytes remain
 * for fingerprint data.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PK_AddUserFinger : BasePacket
    {
        public PK_AddUserFinger()
            : base()
        {
            command = PacketStruct.GetPacketCommand(Command.Add_UserFinger);
            size = 594;
        }

        public override string ToString()
        {
            return base.ToString() + ", Add_UserFinger";
        }
    }
}

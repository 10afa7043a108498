/*
 * Door_ForceOpen packet sized at 8 bytes: the 6 header bytes, checksum and ETX, with no payload
 * written between them.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PK_DoorForceOpen : BasePacket
    {
        public PK_DoorForceOpen()
            : base()
        {
            command = PacketStruct.GetPacketCommand(Command.Door_ForceOpen);
            size = 8;
        }

        public override string ToString()
        {
            return base.ToString() + ", Door_ForceOpen";
        }
    }
}

/*
 * Door_AlwaysOpen packet with an 8-byte frame holding only header, checksum and ETX; ToString
 * appends the command name to the base text.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PK_DoorAlwaysOpen : BasePacket
    {
        public PK_DoorAlwaysOpen()
            : base()
        {
            command = PacketStruct.GetPacketCommand(Command.Door_AlwaysOpen);
            size = 8;
        }

        public override string ToString()
        {
            return base.ToString() + ", Door_AlwaysOpen";
        }
    }
}

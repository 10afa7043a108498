/*
 * User_Certification packet; at 14 bytes, an STX frame decoded by BufferToPacket carries ten ASCII
 * digits, a read-type byte and ETX.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PK_UserCertification : BasePacket 
    {
        public PK_UserCertification()
            : base()
        {
            command = PacketStruct.GetPacketCommand(Command.User_Certification);
            size = 14;
        }

        public override string ToString()
        {
            return base.ToString() + ", User_Certification";
        }
    }
}

namespace VelteRel.Sol.Common.Device.AccessControl
{
    /// <summary>
    /// Values are explicit, from 0x01 to 0x0C, so reordering members does not change their numeric
    /// codes.
    /// </summary>
    public enum PacketCommand
    {
        None = 0,
        Door_ForceOpen = 0x01,
        Door_Status = 0x02,
        Door_AlwaysClose = 0x03,
        Door_AlwaysOpen = 0x04,
        Door_ModeNomal = 0x05,
        User_Certification = 0x06,
        Add_User = 0x07,
        Add_UserFinger = 0x08,
        Delete_User = 0x09,
        Check_Version = 0x0A,
        Certification_Success = 0x0B,
        Certification_Fail = 0x0C
    }
}

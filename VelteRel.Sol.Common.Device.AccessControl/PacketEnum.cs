/*
 * Enumerations for the access-control wire protocol: command bytes, the read-type byte of a
 * certification frame and the result codes of a response.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    /// <summary>
    /// Values are the wire command bytes, which SetPacketCommand returns; 0x02 also equals STX.
    /// </summary>
    public enum Command
    {
        Door_ForceOpen = 0x38,
        Door_Status = 0x39,
        Door_AlwaysClose = 0x60,
        Door_AlwaysOpen = 0x61,
        Door_ModeNomal = 0x62,
        User_Certification = 0x02,
        Add_User = 0x10,
        Add_UserFinger = 0x40,
        Delete_User = 0x11,
        Check_Version = 0x96,
        Certification_Success = 0x36,
        Certification_Fail = 0x37,
    }

    /// <summary>
    /// BufferToPacket reads this from the third-to-last byte of a certification frame and passes it
    /// to PacketStruct.GetReadType.
    /// </summary>
    public enum Read : int
    {
        NUMBER = 0x4B,      // 'K'
        CARD = 0x43,        // 'C'
        BARCODE = 0x03,
    }

    /// <summary>
    /// Cast straight from byte 6 of a received frame, so a byte outside these values still
    /// converts.
    /// </summary>
    public enum Result : int
    {
        SUCCESS = 0x00,
        FAIL = 0x01,
        DATA_FORMAT_ERROR = 0x02,
        NOT_FOUND_ID_LOG = 0x03,
        CHECK_SUM_ERROR = 0x04,
        EXIST_ID = 0x05,              
        USER_ID_MEMORY_FULL = 0x06,
        NOT_FOUND_FINGER_PRINT = 0x07,
        UNKNOWN_COMMANT = 0x08,
        USER_TIME_ERROR = 0x09,    // 사용자 시간것 착오
    }
}

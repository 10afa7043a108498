namespace VelteRel.Sol.Common.Device.AccessControl
{
    /// <summary>
    /// Values are explicit, from 0x01 to 0x0D, so reordering members does not change their numeric
    /// codes.
    /// </summary>
    public enum PacketCommand
    {
        None = 0,
        LOG_DOOR_FORCE_OPEN = 0x01,
        LOG_DOOR_STATUS = 0x02,
        CTRL_DOOR_ALWAY_CLOSE = 0x03,
        CTRL_DOOR_ALWAY_OPEN = 0x04,
        CTRL_DOOR_MODE_NOMAL = 0x05,
        LOG_CERTIFICATION_REQ = 0x06,
        USER_ADD = 0x07,
        USER_FINGER_ADD = 0x08,
        USER_DELETE = 0x09,
        CHECK_VERSION = 0x0A,
        LOG_CERTIFICATION_SUCCESS = 0x0B,
        LOG_CERTIFICATION_FAIL = 0x0C,
        ACK = 0x0D
    }
}

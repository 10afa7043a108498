namespace VelteRel.Sol.Common.Device.AccessControl
{
    /// <summary>
    /// NONE is zero, so an unset result never reads as SUCCESS; SUCCESS is 1.
    /// </summary>
    public enum CommandResult
    {
        NONE = 0,
        SUCCESS,
        FAIL,
        DATA_FORMAT_ERROR,
        NOT_FOUND_ID_LOG,
        CHECK_SUM_ERROR,
        EXIST_ID,
        USER_ID_MEMORY_FULL,
        NOT_FOUND_FINGER_PRINT,
        UNKNOWN_COMMANT,
        USER_TIME_ERROR
    }
}

namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PacketStruct
    {
        /// <summary>
        /// Unlisted values fall back to ACK.
        /// </summary>
        public static PacketCommand GetPacketCommand(Command value)
        {
            PacketCommand res = PacketCommand.ACK;
            switch (value)
            {
                case Command.Door_ForceOpen:
                    res = PacketCommand.LOG_DOOR_FORCE_OPEN;
                    break;
                case Command.Door_Status:
                    res = PacketCommand.LOG_DOOR_STATUS;
                    break;
                case Command.Door_AlwaysClose:
                    res = PacketCommand.CTRL_DOOR_ALWAY_CLOSE;
                    break;
                case Command.Door_AlwaysOpen:
                    res = PacketCommand.CTRL_DOOR_ALWAY_OPEN;
                    break;
                case Command.Door_ModeNomal:
                    res = PacketCommand.CTRL_DOOR_MODE_NOMAL;
                    break;
                case Command.User_Certification:
                    res = PacketCommand.LOG_CERTIFICATION_REQ;
                    break;
                case Command.Add_User:
                    res = PacketCommand.USER_ADD;
                    break;
                case Command.Add_UserFinger:
                    res = PacketCommand.USER_FINGER_ADD;
                    break;
                case Command.Delete_User:
                    res = PacketCommand.USER_DELETE;
                    break;
                case Command.Check_Version:
                    res = PacketCommand.CHECK_VERSION;
                    break;
                case Command.Certification_Success:
                    res = PacketCommand.LOG_CERTIFICATION_SUCCESS;
                    break;
                case Command.Certification_Fail:
                    res = PacketCommand.LOG_CERTIFICATION_FAIL;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Mirrors the Command enum values; an unmapped command, ACK included, gives 0x00, which
        /// casts to no defined Command.
        /// </summary>
        public static Command SetPacketCommand(PacketCommand cmd)
        {
            byte res = 0x00;
            switch(cmd)
            {
                case PacketCommand.LOG_DOOR_FORCE_OPEN:
                    res = 0x38;
                    break;
                case PacketCommand.LOG_DOOR_STATUS:
                    res = 0x39;
                    break;
                case PacketCommand.CTRL_DOOR_ALWAY_CLOSE:
                    res = 0x60;
                    break;
                case PacketCommand.CTRL_DOOR_ALWAY_OPEN:
                    res = 0x61;
                    break;
                case PacketCommand.CTRL_DOOR_MODE_NOMAL:
                    res = 0x62;
                    break;
                case PacketCommand.LOG_CERTIFICATION_REQ:
                    res = 0x02;
                    break;
                case PacketCommand.USER_ADD:
                    res = 0x10;
                    break;
                case PacketCommand.USER_FINGER_ADD:
                    res = 0x40;
                    break;
                case PacketCommand.USER_DELETE:
                    res = 0x11;
                    break;
                case PacketCommand.CHECK_VERSION:
                    res = 0x96;
                    break;
                case PacketCommand.LOG_CERTIFICATION_SUCCESS:
                    res = 0x36;
                    break;
                case PacketCommand.LOG_CERTIFICATION_FAIL:
                    res = 0x37;
                    break;
            }

            return (Command)res;
        }

        /// <summary>
        /// Unknown bytes give NONE. 0x03 maps to BARCODE, the same value as ETX.
        /// </summary>
        public static ReadType GetReadType(Read value)
        {
            ReadType res = ReadType.NONE;
            switch ((byte)value)
            {
                case 0x4B:
                    res = ReadType.NUMBER;
                    break;
                case 0x43:
                    res = ReadType.CARD;
                    break;
                case 0x03:
                    res = ReadType.BARCODE;
                    break;
            }
            
            return res;
        }

        /// <summary>
        /// Inverse of GetReadType; NONE and other types give 0x00.
        /// </summary>
        public static Read SetReadType(ReadType type)
        {
            byte res = 0x00;

            switch (type)
            {
                case ReadType.NUMBER:
                    res = 0x4B;
                    break;
                case ReadType.CARD:
                    res = 0x43;
                    break;
                case ReadType.BARCODE:
                    res = 0x03;
                    break;
            }

            return (Read)res;
        }

        /// <summary>
        /// Only 0x00 to 0x09 are known; any other byte gives NONE.
        /// </summary>
        public static CommandResult GetCommandResult(Result value)
        {
            CommandResult res = CommandResult.NONE;
            switch((byte)value)
            {
                case 0x00:
                    res = CommandResult.SUCCESS;
                    break;
                case 0x01:
                    res = CommandResult.FAIL;
                    break;
                case 0x02:
                    res = CommandResult.DATA_FORMAT_ERROR;
                    break;
                case 0x03:
                    res = CommandResult.NOT_FOUND_ID_LOG;
                    break;
                case 0x04:
                    res = CommandResult.CHECK_SUM_ERROR;
                    break;
                case 0x05:
                    res = CommandResult.EXIST_ID;
                    break;
                case 0x06:
                    res = CommandResult.USER_ID_MEMORY_FULL;
                    break;
                case 0x07:
                    res = CommandResult.NOT_FOUND_FINGER_PRINT;
                    break;
                case 0x08:
                    res = CommandResult.UNKNOWN_COMMANT;
                    break;
                case 0x09:
                    res = CommandResult.USER_TIME_ERROR;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Inverse of GetCommandResult; NONE and unmapped values give 0x00, the same byte as
        /// SUCCESS.
        /// </summary>
        public static Result SetCommandResult(CommandResult result)
        {
            byte res = 0x00;

            switch(result)
            {
                case CommandResult.SUCCESS:
                    res = 0x00;
                    break;
                case CommandResult.FAIL:
                    res = 0x01;
                    break;
                case CommandResult.DATA_FORMAT_ERROR:
                    res = 0x02;
                    break;
                case CommandResult.NOT_FOUND_ID_LOG:
                    res = 0x03;
                    break;
                case CommandResult.CHECK_SUM_ERROR:
                    res = 0x04;
                    break;
                case CommandResult.EXIST_ID:
                    res = 0x05;
                    break;
                case CommandResult.USER_ID_MEMORY_FULL:
                    res = 0x06;
                    break;
                case CommandResult.NOT_FOUND_FINGER_PRINT:
                    res = 0x07;
                    break;
                case CommandResult.UNKNOWN_COMMANT:
                    res = 0x08;
                    break;
                case CommandResult.USER_TIME_ERROR:
                    res = 0x09;
                    break;
            }

            return (Result)res;
        }
    }
}

/*
 * Converts between the device's wire enums (Command, Read, Result) and the PacketCommand, ReadType
 * and CommandResult values used on packets, with one static switch for each direction of each
 * pair. BufferToPacket uses GetPacketCommand, GetReadType and GetCommandResult to turn received
 * bytes into packet fields. PacketToBuffer uses SetPacketCommand to write the command byte at
 * offset 5 of an outgoing frame. The methods hold no state, so they can be called in any order.
 * Each lookup starts from a default and replaces it only when a case matches, so unmatched input
 * returns that default instead of throwing.
 */
namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PacketStruct
    {
        /// <summary>
        /// Unlisted values fall back to ACK.
        /// </summary>
        public static PacketCommand GetPacketCommand(Command value)
        {
            // BufferToPacket only calls this for the twelve commands its own switch creates
            // packets for, and each of them has a case here, so the ACK default is not reached on
            // that path.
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
                // User_Certification is 0x02, the same byte as STX, so a received STX...ETX
                // certification frame ends up as LOG_CERTIFICATION_REQ.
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
        /// Inverse of GetPacketCommand; an unmapped command, ACK included, gives 0, which is no
        /// defined Command.
        /// </summary>
        public static Command SetPacketCommand(PacketCommand cmd)
        {
            // PacketToBuffer casts this result straight to the byte at offset 5, so an ACK packet
            // goes out with a command byte of 0x00.
            Command res = 0;
            switch(cmd)
            {
                case PacketCommand.LOG_DOOR_FORCE_OPEN:
                    res = Command.Door_ForceOpen;
                    break;
                case PacketCommand.LOG_DOOR_STATUS:
                    res = Command.Door_Status;
                    break;
                case PacketCommand.CTRL_DOOR_ALWAY_CLOSE:
                    res = Command.Door_AlwaysClose;
                    break;
                case PacketCommand.CTRL_DOOR_ALWAY_OPEN:
                    res = Command.Door_AlwaysOpen;
                    break;
                case PacketCommand.CTRL_DOOR_MODE_NOMAL:
                    res = Command.Door_ModeNomal;
                    break;
                case PacketCommand.LOG_CERTIFICATION_REQ:
                    res = Command.User_Certification;
                    break;
                // USER_ADD, USER_DELETE and USER_FINGER_ADD are also the commands for which
                // CreateDataBuffer writes a card payload right after this command byte.
                case PacketCommand.USER_ADD:
                    res = Command.Add_User;
                    break;
                case PacketCommand.USER_FINGER_ADD:
                    res = Command.Add_UserFinger;
                    break;
                case PacketCommand.USER_DELETE:
                    res = Command.Delete_User;
                    break;
                case PacketCommand.CHECK_VERSION:
                    res = Command.Check_Version;
                    break;
                case PacketCommand.LOG_CERTIFICATION_SUCCESS:
                    res = Command.Certification_Success;
                    break;
                case PacketCommand.LOG_CERTIFICATION_FAIL:
                    res = Command.Certification_Fail;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Unknown bytes give NONE. 0x03 maps to BARCODE, the same value as ETX.
        /// </summary>
        public static ReadType GetReadType(Read value)
        {
            // BufferToPacket passes the byte three from the end of a certification frame, so a
            // read byte of 0x4B gives NUMBER and 0x00 gives NONE.
            ReadType res = ReadType.NONE;
            switch (value)
            {
                case Read.NUMBER:
                    res = ReadType.NUMBER;
                    break;
                case Read.CARD:
                    res = ReadType.CARD;
                    break;
                // Because 0x03 is also the ETX value, a read byte equal to the frame terminator is
                // still taken as BARCODE.
                case Read.BARCODE:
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
            // Zero is not a defined Read member, so NONE becomes 0x00 instead of a letter code
            // such as 'K' or 'C'.
            Read res = 0;

            switch (type)
            {
                case ReadType.NUMBER:
                    res = Read.NUMBER;
                    break;
                case ReadType.CARD:
                    res = Read.CARD;
                    break;
                case ReadType.BARCODE:
                    res = Read.BARCODE;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Only 0x00 to 0x09 are known; any other byte gives NONE.
        /// </summary>
        public static CommandResult GetCommandResult(Result value)
        {
            // BufferToPacket passes the byte at offset 6 of a framed reply, but passes SUCCESS for
            // an STX...ETX frame, so certification frames always report SUCCESS here.
            CommandResult res = CommandResult.NONE;
            switch(value)
            {
                case Result.SUCCESS:
                    res = CommandResult.SUCCESS;
                    break;
                case Result.FAIL:
                    res = CommandResult.FAIL;
                    break;
                case Result.DATA_FORMAT_ERROR:
                    res = CommandResult.DATA_FORMAT_ERROR;
                    break;
                case Result.NOT_FOUND_ID_LOG:
                    res = CommandResult.NOT_FOUND_ID_LOG;
                    break;
                case Result.CHECK_SUM_ERROR:
                    res = CommandResult.CHECK_SUM_ERROR;
                    break;
                // For example, a reply with 0x05 at offset 6 is cast to Result.EXIST_ID and
                // returned as CommandResult.EXIST_ID.
                case Result.EXIST_ID:
                    res = CommandResult.EXIST_ID;
                    break;
                case Result.USER_ID_MEMORY_FULL:
                    res = CommandResult.USER_ID_MEMORY_FULL;
                    break;
                case Result.NOT_FOUND_FINGER_PRINT:
                    res = CommandResult.NOT_FOUND_FINGER_PRINT;
                    break;
                case Result.UNKNOWN_COMMANT:
                    res = CommandResult.UNKNOWN_COMMANT;
                    break;
                case Result.USER_TIME_ERROR:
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
            // With SUCCESS as the default, passing NONE through this method and then through
            // GetCommandResult returns SUCCESS, not NONE.
            Result res = Result.SUCCESS;

            // Each case maps to the member with the same name, so for the ten results listed,
            // GetCommandResult(SetCommandResult(x)) returns x unchanged.
            switch(result)
            {
                case CommandResult.SUCCESS:
                    res = Result.SUCCESS;
                    break;
                case CommandResult.FAIL:
                    res = Result.FAIL;
                    break;
                case CommandResult.DATA_FORMAT_ERROR:
                    res = Result.DATA_FORMAT_ERROR;
                    break;
                case CommandResult.NOT_FOUND_ID_LOG:
                    res = Result.NOT_FOUND_ID_LOG;
                    break;
                case CommandResult.CHECK_SUM_ERROR:
                    res = Result.CHECK_SUM_ERROR;
                    break;
                case CommandResult.EXIST_ID:
                    res = Result.EXIST_ID;
                    break;
                case CommandResult.USER_ID_MEMORY_FULL:
                    res = Result.USER_ID_MEMORY_FULL;
                    break;
                case CommandResult.NOT_FOUND_FINGER_PRINT:
                    res = Result.NOT_FOUND_FINGER_PRINT;
                    break;
                case CommandResult.UNKNOWN_COMMANT:
                    res = Result.UNKNOWN_COMMANT;
                    break;
                case CommandResult.USER_TIME_ERROR:
                    res = Result.USER_TIME_ERROR;
                    break;
            }

            return res;
        }
    }
}

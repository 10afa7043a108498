/*
 * Converts between BasePacket objects and the byte frames exchanged with an access-control device.
 * PacketToBuffer writes a 6-byte header (0x06, 0x02, big-endian length, TID, command byte), has
 * CreateDataBuffer append card or fingerprint bytes for user commands, then puts a mod-256
 * checksum and ETX 0x03 in the last two slots. BufferToPacket reads either an STX/ETX frame or one
 * with TID, command and result at bytes 4, 5 and 6, then builds the matching PK_ class. Both catch
 * every exception, trace it and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Diagnostics;


namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class PacketConverter
    {
        const string separator = " ";

        /// <summary>
        /// Each byte is written in decimal; {6, 2, 0, 8} with the default separator gives "6 2 0
        /// 8".
        /// </summary>
        public static string PrintBuffer(byte[] buffer, string separator = separator)
        {
            return string.Join(separator, buffer.Select(t => t.ToString()).ToArray());
        }

        /// <summary>
        /// ASCII decimal digits become the value's four big-endian bytes as 8 uppercase hex
        /// characters: "1234" is 0x000004D2 and yields "000004D2".
        /// </summary>
        public static string ConvertCertNumber(byte[] buffer)
        {
            string certNumber = Encoding.ASCII.GetString(buffer);
            // UInt32.Parse throws on non-digit text or a value above 4294967295, which
            // BufferToPacket's catch turns into null.
            byte[] byteConvert = BitConverter.GetBytes(UInt32.Parse(certNumber));
            if (BitConverter.IsLittleEndian)
                Array.Reverse(byteConvert);

            IEnumerable<string> converted = byteConvert.Select(t => t.ToString("X2"));
            return string.Join(string.Empty, converted.ToArray());
        }

        /// <summary>
        /// Writes the payload for user commands at pos and advances it; any other command writes
        /// nothing. pos is by ref so the checksum loop in PacketToBuffer covers exactly the bytes
        /// written here.
        /// </summary>
        static void CreateDataBuffer(BasePacket packet, ref byte[] buffer, ref int pos)
        {
            switch (packet.command)
            {
                case PacketCommand.USER_ADD:
                case PacketCommand.USER_DELETE:
                    string card_number = packet.data.ToString();
                    // A card string of zero or one character writes nothing, leaving those bytes
                    // zero. Longer strings are read as hex pairs; an odd length or a non-hex digit
                    // throws, caught by PacketToBuffer.
                    if (card_number.Length > 1)
                    {
                        byte[] cardBytes = Enumerable.Range(0, card_number.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(card_number.Substring(x, 2), 16))
                             .ToArray();
                        
                        // On a little-endian host, "1234ABCD" gives 12 34 AB CD, reversed to CD AB
                        // 34 12; ToUInt32 reads 0x1234ABCD and the second reversal writes 12 34 AB
                        // CD, big-endian. Fewer than four bytes makes ToUInt32 throw; with more,
                        // only the last four pairs are kept.
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(cardBytes);

                        UInt32 cardnum = BitConverter.ToUInt32(cardBytes, 0);
                        byte[] data32 = BitConverter.GetBytes(cardnum);
                        
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(data32);

                        // Always four bytes, so starting from pos 6 the card number occupies
                        // indexes 6 to 9.
                        foreach (byte d in data32)
                        {
                            buffer[pos] = d;
                            pos++;
                        }
                    }
                    break;
                case PacketCommand.USER_FINGER_ADD:
                    string card = packet.data.ToString();
                    string finger = packet.data2.ToString();

                    if (card.Length > 1)
                    {
                        byte[] cardBytes = Enumerable.Range(0, card.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(card.Substring(x, 2), 16))
                             .ToArray();

                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(cardBytes);

                        UInt32 cardnum = BitConverter.ToUInt32(cardBytes, 0);
                        byte[] data32 = BitConverter.GetBytes(cardnum);

                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(data32);

                        foreach (byte d in data32)
                        {
                            buffer[pos] = d;
                            pos++;
                        }
                    }

                    if (finger.Length > 1)
                    {
                        // Skips 12 zero bytes, so fingerprint bytes start at index 22 after a card
                        // number, or 18 without one; in the 594-byte frame that leaves 570 bytes
                        // before the checksum. They are copied in string order with no endian
                        // change.
                        pos += 12;

                        byte[] fingerData = Enumerable.Range(0, finger.Length)
                            .Where(x => x % 2 == 0)
                            .Select(x => Convert.ToByte(finger.Substring(x, 2), 16))
                            .ToArray();

                        foreach(byte d in fingerData)
                        {
                            buffer[pos] = d;
                            pos++;
                        }                   
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns null for an unknown command byte or on any exception, such as a null or
        /// too-short buffer. size is stored as given and is not compared with buffer.Length.
        /// </summary>
        public static BasePacket BufferToPacket(byte [] buffer, int size)
        {
            BasePacket packet = null;

            Command command;
            Result result;
            int tid = -1;

            try
            {
                // STX ... ETX
                if (buffer[0] == 0x02 && buffer[buffer.Length - 1] == 0x03)
                {
                    // Byte 0 of an STX frame is 0x02, which casts to Command.User_Certification;
                    // the result is taken as SUCCESS and tid stays -1.
                    command = (Command)buffer[0];
                    result = Result.SUCCESS;
                }
                else
                {
                    // Other frames use the PacketToBuffer header layout: TID at index 4, command
                    // at 5, result code at 6.
                    command = (Command)buffer[5];
                    result = (Result)buffer[6];
                    tid = buffer[4];
                }

                switch (command)
                {
                    case Command.User_Certification:
                        packet = new PK_UserCertification();

                        // Digits span index 1 up to the last three bytes: a 14-byte frame gives
                        // digits at 1 to 10, the read type at 11, index 12 unread and ETX at 13.
                        int size_DataBuff = buffer.Length - 4;
                        byte[] cert_data = new byte[size_DataBuff];
                        Buffer.BlockCopy(buffer, 1, cert_data, 0, size_DataBuff);
                        packet.data = ConvertCertNumber(cert_data);

                        packet.readType = PacketStruct.GetReadType((Read)buffer[buffer.Length - 3]);
                        packet.result = PacketStruct.GetCommandResult(result);
                        break;
                    case Command.Add_User:
                        packet = new PK_AddUser();
                        break;
                    case Command.Delete_User:
                        packet = new PK_DeleteUser();
                        break;
                    case Command.Door_ForceOpen:
                        packet = new PK_DoorForceOpen();
                        break;
                    case Command.Door_Status:
                        packet = new PK_DoorStatus();
                        break;
                    case Command.Door_AlwaysClose:
                        packet = new PK_DoorAlwaysClose();
                        break;
                    case Command.Door_AlwaysOpen:
                        packet = new PK_DoorAlwaysOpen();
                        break;
                    case Command.Door_ModeNomal:
                        packet = new PK_DoorModeNomal();
                        break;
                    case Command.Add_UserFinger:
                        packet = new PK_AddUserFinger();
                        break;
                    case Command.Check_Version:
                        packet = new PK_ChcekVersion();
                        break;
                    case Command.Certification_Success:
                        packet = new PK_Certification_Success();
                        break;
                    case Command.Certification_Fail:
                        packet = new PK_Certification_Fail();
                        break;
                }

                if (packet != null)
                {
                    // Set after the switch, so every decoded packet gets the caller's size instead
                    // of its constructor's fixed size.
                    packet.command = PacketStruct.GetPacketCommand(command);                
                    packet.size = size;
                    packet.tid = tid;
                    packet.result = PacketStruct.GetCommandResult(result);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("BufferToPacket() Error : " + ex.Message);
                packet = null;
            }


            return packet;
        }

        /// <summary>
        /// packet.size must cover the header, payload, checksum and ETX; the buffer length equals
        /// size. Returns null on error.
        /// </summary>
        public static byte[] PacketToBuffer(BasePacket packet)
        {
            byte[] buffer = null;
            
            try
            {
                buffer = new byte[packet.size];
                int pos = 0;

                // 전문 Header
                buffer[pos] = 0x06;
                pos++;
                buffer[pos] = 0x02;
                pos++;

                // 전문 길이(2Byte)
                buffer[pos] = (byte)(packet.size / 256);
                pos++;
                // Length goes high byte first: 594 gives 594 / 256 = 2 and 594 % 256 = 82, so 0x02
                // 0x52.
                buffer[pos] = (byte)(packet.size % 256);
                pos++;

                // TID
                buffer[pos] = (byte)packet.tid;
                pos++;
                // After this byte pos is 6, where CreateDataBuffer starts; with no data the
                // payload area stays zero.
                buffer[pos] = (byte)PacketStruct.SetPacketCommand(packet.command);
                pos++;

                if (packet.data != null)
                {
                    CreateDataBuffer(packet, ref buffer, ref pos);
                }

                // Sum of bytes 0 to pos-1 modulo 256; zero padding adds nothing. A Door_Status
                // frame with tid 0 sums 0x06+0x02+0x00+0x08+0x00+0x39 = 73, giving 0x49.
                int checkSum = 0;
                for (int i = 0; i < pos; i++)
                {
                    checkSum += buffer[i];
                    
                    // Each step adds at most 255, so one subtraction keeps the sum within 0 to
                    // 255.
                    if (checkSum >= 256)
                        checkSum -= 256;
                }

                // These two indexes are written regardless of pos; a size below 6 throws during
                // the header writes and yields null.
                buffer[packet.size - 2] = (byte)checkSum;
                buffer[packet.size - 1] = 0x03;
            }
            catch (Exception ex)
            {
                Trace.TraceError("PacketToBuffer() Error : " + ex.Message);
                buffer = null;
            }

            return buffer;
    }
  }
}

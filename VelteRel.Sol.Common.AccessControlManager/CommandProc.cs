using System;
using System.Threading;
using System.Windows.Forms;

namespace VelteRel.Sol.Common.AccessControlManager
{
    /// <summary>
    /// The fingerprint reader's command/response protocol. A packet is, in little-endian words:
    /// prefix (55 AA for a command, AA 55 for a response), code, length (counting the return word
    /// and the data), return, data, and a checksum, the sum of every byte before it. RCM data
    /// offsets count from the first data byte, packet offset 8.
    /// Command 300 (up-image) is answered with the image's width and height as data, followed by
    /// width * height bytes of 8-bit grey pixels.
    /// </summary>
    public class CommandProc
    {
        const ushort CMD_TEST_CONNECTION = 1;
        public const ushort CMD_UP_IMAGE = 300;
        public const int PACKET_SIZE = 610;
        const int HEADER_SIZE = 8;

        // The last response, which FingerScan reads; only the UI thread writes it.
        public static byte[] m_pPacketBuffer = new byte[PACKET_SIZE];
        static byte[] m_pCmdPacketBuffer = new byte[PACKET_SIZE];

        public static int g_nImageWidth;
        public static int g_nImageHeight;
        public static byte[] g_pImageBuf;

        public ushort m_nCmdCode;
        public bool m_bCmdDone;

        FingerScan m_form;

        public CommandProc(FingerScan form)
        {
            m_form = form;
        }

        #region Packet
        static byte[] Packet(bool p_bCmd)
        {
            return (p_bCmd ? m_pCmdPacketBuffer : m_pPacketBuffer);
        }

        static ushort GetWord(byte[] p_pBuffer, int p_nOffset)
        {
            return (ushort)(p_pBuffer[p_nOffset] | (p_pBuffer[p_nOffset + 1] << 8));
        }

        static void SetWord(byte[] p_pBuffer, int p_nOffset, ushort p_nValue)
        {
            p_pBuffer[p_nOffset] = (byte)p_nValue;
            p_pBuffer[p_nOffset + 1] = (byte)(p_nValue >> 8);
        }

        static ushort CheckSum(byte[] p_pBuffer, int p_nCount)
        {
            int nSum = 0;
            for (int i = 0; i < p_nCount; i++)
                nSum += p_pBuffer[i];
            return (ushort)nSum;
        }

        public static ushort GET_PACKET_COMMAND(bool p_bCmd)
        {
            return GetWord(Packet(p_bCmd), 2);
        }

        public static ushort GET_PACKET_LEN(bool p_bCmd)
        {
            return GetWord(Packet(p_bCmd), 4);
        }

        public static int GET_PACKET_RETURN(bool p_bCmd)
        {
            return GetWord(Packet(p_bCmd), 6);
        }

        public static ushort GET_PACKET_RCMDATA(int p_nOffset, bool p_bCmd)
        {
            return GetWord(Packet(p_bCmd), HEADER_SIZE + p_nOffset);
        }

        public static byte LOBYTE(ushort p_nValue)
        {
            return (byte)(p_nValue & 0xFF);
        }

        /// <summary>
        /// Clears the packet and fills its prefix and code, with no data.
        /// </summary>
        public void InitPacket(ushort p_nCode, bool p_bCmd)
        {
            byte[] packet = Packet(p_bCmd);
            Array.Clear(packet, 0, PACKET_SIZE);
            packet[0] = (byte)(p_bCmd ? 0x55 : 0xAA);
            packet[1] = (byte)(p_bCmd ? 0xAA : 0x55);
            SetWord(packet, 2, p_nCode);
            SetWord(packet, 4, 2);
        }

        public void AddCheckSum(bool p_bCmd)
        {
            byte[] packet = Packet(p_bCmd);
            int nPos = 6 + GET_PACKET_LEN(p_bCmd);
            SetWord(packet, nPos, CheckSum(packet, nPos));
        }
        #endregion

        public bool SEND_COMMAND(ushort p_nCode)
        {
            m_nCmdCode = p_nCode;
            return FingerCommon.USBComm.Write(m_pCmdPacketBuffer, HEADER_SIZE + GET_PACKET_LEN(true));
        }

        /// <summary>
        /// Reads one response; null on a time-out, a closed link, or a bad prefix or checksum.
        /// </summary>
        static byte[] ReceivePacket()
        {
            byte[] header = new byte[HEADER_SIZE];
            if (!FingerCommon.USBComm.Read(header, 0, HEADER_SIZE) || header[0] != 0xAA || header[1] != 0x55)
                return null;

            int nLen = GetWord(header, 4);
            if (nLen < 2 || HEADER_SIZE + nLen > PACKET_SIZE)
                return null;

            // The data and the checksum follow the header: nLen - 2 + 2 bytes.
            byte[] packet = new byte[HEADER_SIZE + nLen];
            Array.Copy(header, packet, HEADER_SIZE);
            if (!FingerCommon.USBComm.Read(packet, HEADER_SIZE, nLen) || GetWord(packet, 6 + nLen) != CheckSum(packet, 6 + nLen))
                return null;
            return packet;
        }

        static void SetResponse(byte[] p_pPacket)
        {
            Array.Clear(m_pPacketBuffer, 0, PACKET_SIZE);
            if (p_pPacket != null)
                Array.Copy(p_pPacket, m_pPacketBuffer, p_pPacket.Length);
        }

        /// <summary>
        /// Hands a response from a worker thread to the form on its UI thread, copying it into
        /// m_pPacketBuffer there, right before ProcessMessage; p_pPacket null reports a receive
        /// error.
        /// </summary>
        void PostResponse(byte[] p_pPacket, MethodInvoker p_beforeMessage)
        {
            try
            {
                m_form.BeginInvoke((MethodInvoker)delegate
                {
                    if (p_beforeMessage != null)
                        p_beforeMessage();
                    SetResponse(p_pPacket);
                    m_form.ProcessMessage(30005, p_pPacket != null ? 1 : 0, 0);
                });
            }
            catch (InvalidOperationException)
            {
                // The form has closed meanwhile; nobody waits for this response.
            }
        }

        public void StartSendThread()
        {
            m_bCmdDone = false;
            Thread thread = new Thread(() => PostResponse(ReceivePacket(), null));
            thread.IsBackground = true;
            thread.Start();
        }

        public void StartUpImageThread()
        {
            m_bCmdDone = false;
            InitPacket(CMD_UP_IMAGE, true);
            AddCheckSum(true);
            Thread thread = new Thread(UpImage);
            thread.IsBackground = true;
            thread.Start();
        }

        void UpImage()
        {
            byte[] packet = SEND_COMMAND(CMD_UP_IMAGE) ? ReceivePacket() : null;
            if (packet == null || GetWord(packet, 6) != (int)ERROR.NO_ERROR)
            {
                PostResponse(packet, null);
                return;
            }

            int nWidth = GetWord(packet, HEADER_SIZE);
            int nHeight = GetWord(packet, HEADER_SIZE + 2);
            byte[] pImage = new byte[nWidth * nHeight];
            if (!FingerCommon.USBComm.Read(pImage, 0, pImage.Length))
            {
                PostResponse(null, null);
                return;
            }

            PostResponse(packet, delegate
            {
                g_nImageWidth = nWidth;
                g_nImageHeight = nHeight;
                g_pImageBuf = pImage;
            });
        }

        /// <summary>
        /// Only the USB reader is supported; the port and baud rate of a serial one are not used.
        /// </summary>
        public bool Run_Connect(bool p_bUSB, string p_strPort, uint p_nBaudRate)
        {
            return (p_bUSB && FingerCommon.USBComm.Open());
        }

        /// <summary>
        /// One exchange, on the calling thread: true when the reader answers NO_ERROR.
        /// </summary>
        public bool Run_TestConnection()
        {
            InitPacket(CMD_TEST_CONNECTION, true);
            AddCheckSum(true);
            if (SEND_COMMAND(CMD_TEST_CONNECTION) == false)
                return (false);

            byte[] packet = ReceivePacket();
            SetResponse(packet);
            return (packet != null && GET_PACKET_RETURN(false) == (int)ERROR.NO_ERROR);
        }

        public void Run_Disconnect()
        {
            FingerCommon.USBComm.Close();
        }
    }
}

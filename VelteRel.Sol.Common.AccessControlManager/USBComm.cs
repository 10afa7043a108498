using System;
using System.Configuration;
using System.Diagnostics;
using System.Net.Sockets;

namespace VelteRel.Sol.Common.AccessControlManager
{
    /// <summary>
    /// The fingerprint reader's transport: open, write, read, close. The USB reader can't be had
    /// here, so this reaches it over TCP on loopback, at the host:port that the appSettings entry
    /// "FingerReaderAddress" of the program's App.config gives, where stubs/FingerReader stands
    /// in for the reader.
    /// </summary>
    public class USBComm
    {
        // A read waits this long for the reader, which includes waiting for a finger.
        const int READ_TIMEOUT = 10000;

        TcpClient m_client;
        NetworkStream m_stream;

        public USBComm(FingerScan form)
        {
        }

        public bool Open()
        {
            Close();
            try
            {
                string[] address = ConfigurationManager.AppSettings["FingerReaderAddress"].Split(':');
                m_client = new TcpClient();
                m_client.Connect(address[0], int.Parse(address[1]));
                m_client.ReceiveTimeout = READ_TIMEOUT;
                m_stream = m_client.GetStream();
                return (true);
            }
            catch (Exception ex)
            {
                Trace.TraceError("USBComm.Open() Error : " + ex.Message);
                Close();
                return (false);
            }
        }

        public bool Write(byte[] p_pBuffer, int p_nLength)
        {
            try
            {
                m_stream.Write(p_pBuffer, 0, p_nLength);
                return (true);
            }
            catch (Exception ex)
            {
                Trace.TraceError("USBComm.Write() Error : " + ex.Message);
                return (false);
            }
        }

        /// <summary>
        /// Reads exactly p_nLength bytes; false on a time-out or a closed link.
        /// </summary>
        public bool Read(byte[] p_pBuffer, int p_nOffset, int p_nLength)
        {
            try
            {
                while (p_nLength > 0)
                {
                    int nRead = m_stream.Read(p_pBuffer, p_nOffset, p_nLength);
                    if (nRead <= 0)
                        return (false);
                    p_nOffset += nRead;
                    p_nLength -= nRead;
                }
                return (true);
            }
            catch (Exception ex)
            {
                Trace.TraceError("USBComm.Read() Error : " + ex.Message);
                return (false);
            }
        }

        public void Close()
        {
            if (m_client != null)
                m_client.Close();
            m_client = null;
            m_stream = null;
        }
    }
}

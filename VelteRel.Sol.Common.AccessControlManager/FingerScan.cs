/*
 * Runs a modal dialog that connects to a fingerprint reader, captures one print and turns it into
 * a hex template string. The constructor hands this form to new CommandProc and USBComm objects
 * stored in FingerCommon, and OnLoad then connects through FingerCommon.CmdProc. The read button
 * or F2 starts an image upload thread, and reader responses come back through ProcessMessage into
 * DisplayResponsePacket. An uploaded image is shown and triggers command 282, whose reply fills
 * _templateData; OnReadFingerTemplate hex-encodes it into FingerData, raises ReadFingerCompleted
 * and re-enables the buttons, so one read finishes or fails before the next can start.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelteRel.Sol.Common.AccessControlManager
{
    public partial class FingerScan : Form
    {
        /// <summary>
        /// Raised with the outcome of the template request. The constructor subscribes this form's
        /// own handler, and DisplayResponsePacket and Run_GetFeatureOfCapturedFP invoke it without
        /// a null check, so that subscription must stay.
        /// </summary>
        public delegate void ReadFingerTemplateHandler(bool bRead);
        public event ReadFingerTemplateHandler ReadFingerTemplate;

        /// <summary>
        /// Raised only after a template was read successfully. It carries the hex template and,
        /// when ShowAddedFingerImages is set and the image rebuild succeeds, a grayscale bitmap;
        /// otherwise the image is null.
        /// </summary>
        public delegate void ReadFingerCompletedHandler(string data, Image img = null);
        public event ReadFingerCompletedHandler ReadFingerCompleted;

        /// <summary>
        /// Raised when an image upload reply is handled. It carries true with the new bitmap on
        /// success, or false with null.
        /// </summary>
        public delegate void ReadFingerImageHandler(bool bRead, Bitmap pBitmap);
        public event ReadFingerImageHandler ReadFingerImage;

        /// <summary>
        /// Holds the hex-encoded template. It is reset to empty when a template read fails.
        /// </summary>
        private string _fingerData = string.Empty;
        public string FingerData {
            get { return _fingerData; }
        }

        /// <summary>
        /// Shared template buffer of 570 bytes. DisplayResponsePacket fills it from the packet
        /// buffer, and OnReadFingerTemplate reads it.
        /// </summary>
        byte[] _templateData = new byte[570];
        /// <summary>
        /// When true, OnReadFingerTemplate rebuilds a bitmap from the reader's image buffer and
        /// passes it with ReadFingerCompleted.
        /// </summary>
        private bool _showAddedFingerImages = false;
        public bool ShowAddedFingerImages { get { return _showAddedFingerImages; } set { _showAddedFingerImages = value; } }


        int _reqEnroll = 0;
        int _reqUpImage = 0;

        public FingerScan()
        {
            InitializeComponent();

            // Both objects receive this form, and FingerCommon keeps them, so later calls in this
            // class reach the reader through FingerCommon.CmdProc.
            FingerCommon.CmdProc = new CommandProc(this);
            FingerCommon.USBComm = new USBComm(this);

            ReadFingerTemplate += OnReadFingerTemplate;
            ReadFingerImage    += OnReadFingerImage;
        }


        /// <summary>
        /// Connects to the reader before the base load event runs. If the connection fails,
        /// ReaderConnect closes the form.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            InitControls();

            base.OnLoad(e);
        }

        /// <summary>
        /// Draws a light gray border and a crosshair through the centre of the picture box. With
        /// the designer size of 288 by 324, the lines fall at x = 144 and y = 162.
        /// </summary>
        private void picFingerPrint_Paint(object sender, PaintEventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            Graphics g = e.Graphics;
            Color lineColor = Color.FromArgb(221, 221, 221);
            int width = pb.Width;
            int height = pb.Height;

            ControlPaint.DrawBorder(g, pb.ClientRectangle, lineColor, ButtonBorderStyle.Solid);

            using (SolidBrush brush = new SolidBrush(lineColor))
            using (Pen pen = new Pen(brush, 1))
            {
                g.DrawLine(pen, width / 2, 0, width / 2, height);
                g.DrawLine(pen, 0, height / 2, width, height / 2);
            }


        }

        /// <summary>
        /// Starts a new read. It first disposes the previous image and disables both buttons, so
        /// neither a second read nor OK can happen until OnReadFingerTemplate or ProcessRspPacket
        /// enables them again.
        /// </summary>
        private void btnFingerPrintRead_Click(object sender, EventArgs e)
        {
            // The image is detached from the picture box before it is disposed, so the control
            // never paints a disposed bitmap.
            Image previous = picFingerPrint.Image;
            picFingerPrint.Image = null;
            if (previous != null)
                previous.Dispose();
            btnOk.Enabled = false;
            btnFingerPrintRead.Enabled = false;

            ShowMessage("지문을 읽는중입니다... 손가락을 떼지 마십시오.", false);
        
            _reqEnroll = -1;
            Run_UpImage();
        }
        

        /// <summary>
        /// Handles the image upload result. On success it shows the bitmap and immediately requests
        /// the template for the captured print. On failure it warns, sets DialogResult to Cancel
        /// and closes the dialog.
        /// </summary>
        private void OnReadFingerImage(bool bRead, Bitmap pBitmap)
        {
            if (bRead)
            {
                picFingerPrint.Image = pBitmap;
                Run_GetFeatureOfCapturedFP();
            }
            else
            {
                MessageBox.Show("지문등록 오류", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Completes a read. On success it encodes the 570 template bytes as two uppercase hex
        /// digits each, so 0x0A becomes "0A" and the result is 1140 characters long. It then
        /// optionally attaches an image, raises ReadFingerCompleted and shows a success message. In
        /// every case it re-enables the buttons and focuses the read button.
        /// </summary>
        private void OnReadFingerTemplate(bool bRead)
        {
            if (bRead == true)
            {
                _fingerData = "";
                for (int nIndex = 0; nIndex < 570; nIndex++)
                {
                    _fingerData += String.Format("{0:X2}", _templateData[nIndex]);
                }


                Image img = null;
                if (_showAddedFingerImages == true)
                {
                    // Checks the last packet's return value again before trusting the image
                    // buffer; a nonzero value leaves img null.
                    int nRet = CommandProc.GET_PACKET_RETURN(false);

                    if (nRet == 0)
                    {
                        int nImageHeight = CommandProc.g_nImageHeight;
                        int nImageWidth = CommandProc.g_nImageWidth;

                        Bitmap bitmap1 = new Bitmap(nImageWidth, nImageHeight, PixelFormat.Format8bppIndexed);

                        // Change the color palette;
                        ColorPalette palette1 = bitmap1.Palette;

                        // Sets up a linear grayscale palette in which pixel value i maps to (i, i,
                        // i), so 0 is black and 255 is white.
                        for (int i = 0; i < 256; i++)
                            palette1.Entries[i] = Color.FromArgb(255, i, i, i);

                        bitmap1.Palette = palette1;

                        // Lock the whole image
                        Rectangle lockRect = new Rectangle(0, 0, nImageWidth, nImageHeight);
                        BitmapData bmpData = bitmap1.LockBits(lockRect, ImageLockMode.WriteOnly, bitmap1.PixelFormat);

                        // Write to the temporary buffer provided by LockBits.
                        IntPtr pNative = bmpData.Scan0;
                        // Copies width × height bytes in one block; for example, a 200 by 300
                        // image copies 60000 bytes from g_pImageBuf into the locked bitmap.
                        Marshal.Copy(CommandProc.g_pImageBuf, 0, pNative, (nImageWidth * nImageHeight));

                        bitmap1.UnlockBits(bmpData);
                        img = bitmap1;
                    }

                }

                if (ReadFingerCompleted != null)
                    ReadFingerCompleted(_fingerData, img);

                ShowMessage("지문등록이 완료되었습니다.", false);
            }
            else
            {
                _fingerData = string.Empty;
                ShowMessage("지문등록 오류", true);
            }

            btnOk.Enabled = true;
            btnFingerPrintRead.Enabled = true;
            btnFingerPrintRead.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// F2 works as a shortcut for the read button. The designer sets KeyPreview, so the form
        /// sees the key even when a child control has focus. The key is ignored while the button is
        /// hidden or disabled, which is the case during a read.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    {
                        if (btnFingerPrintRead.Visible == true && btnFingerPrintRead.Enabled == true)
                            btnFingerPrintRead_Click(btnFingerPrintRead, null);
                    }
                    break;
            }
            base.OnKeyDown(e);
        }

        private void InitControls()
        {
            ReaderConnect();
        }

        private void ShowMessage(string msg, bool error)
        {
            lblMessage.ForeColor = error == true ? Color.Crimson : Color.RoyalBlue;
            lblMessage.Text = msg;
        }

        /// <summary>
        /// Disconnects first, so reconnecting starts from a closed link. It then connects with an
        /// empty second argument and a baud value of 0, and tests the link. Each failure shows a
        /// warning, closes the form and returns false. It is called on load and again after a
        /// receive error.
        /// </summary>
        bool ReaderConnect()
        {
            ReaderDisConnect();

            uint nBaudRate = 0;
            if (FingerCommon.CmdProc.Run_Connect(true, "", nBaudRate) == false)
            {
                MessageBox.Show("지문등록기가 연결되지 않았습니다.\r\n지문등록기의 연결을 확인하여 주십시오.", "통신 오류", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return (false);
            }

            if (!FingerCommon.CmdProc.Run_TestConnection())
            {
                ReaderDisConnect();
                MessageBox.Show("지문등록기가 응답하지 않습니다.", "통신 오류", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return (false);
            }

            if (GetDeviceInfo() == false)
            {
                ReaderDisConnect();
                MessageBox.Show("지문등록기가 응답하지 않습니다.", "통신 오류", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return (false);
            }
            return (true);
        }


        void ReaderDisConnect()
        {
            FingerCommon.CmdProc.Run_Disconnect();
        }

        bool GetDeviceInfo()
        {
            return (true);
        }

        void Run_UpImage()
        {
            _reqUpImage = -1;
            FingerCommon.CmdProc.StartUpImageThread();
        }

        /// <summary>
        /// Dispatches reader notifications. For message 30005, a wParam of 1 means the response was
        /// received and any other value means a receive failure. Message 30006 is passed to
        /// DisplayCommandPacket.
        /// </summary>
        public void ProcessMessage(uint p_nMessage, int p_nWParam, int p_nLParam)
        {
            switch (p_nMessage)
            {
                case 30005:
                    {
                        if (p_nWParam == 1)
                            ProcessRspPacket(true);
                        else
                            ProcessRspPacket(false);

                    }
                    break;
                case 30006:
                    {

                        DisplayCommandPacket();
                    }
                    break;
            }
        }

        /// <summary>
        /// After a receive failure it shows an error, reconnects and re-enables the buttons so the
        /// user can retry. Otherwise it passes the command code read from the response packet to
        /// DisplayResponsePacket.
        /// </summary>
        public void ProcessRspPacket(bool p_bRet)
        {
            if (!p_bRet)
            {
                ShowMessage("수신오류! - 연결 및 대상을 확인하십시오.", true);

                ReaderConnect();
                btnOk.Enabled = true;
                btnFingerPrintRead.Enabled = true;
                btnFingerPrintRead.Focus();

                return;
            }
            DisplayResponsePacket(CommandProc.GET_PACKET_COMMAND(false));
        }

        public void DisplayCommandPacket()
        {
        }

        /// <summary>
        /// Interprets the response packet for p_nCode. It reads the return value, the error word,
        /// the length and a word at offset 2 up front, then handles codes 266, 282 and
        /// CMD_UP_IMAGE. It either restarts the send thread for the retry cases below or clears the
        /// packet buffer and sets m_bCmdDone.
        /// </summary>
        public void DisplayResponsePacket(ushort p_nCode)
        {
            int nRet = CommandProc.GET_PACKET_RETURN(false);
            ushort error = CommandProc.GET_PACKET_RCMDATA(0, false);
            ushort nCheckSum = CommandProc.GET_PACKET_RCMDATA(2, false);
            ushort nLen = CommandProc.GET_PACKET_LEN(false);

            switch (p_nCode)
            {
                case 266:
                    {
                        if (nRet == (int)ERROR.NO_ERROR)
                        {
                            // For code 266 the template starts at offset 10 in the packet buffer;
                            // for code 282 it starts at offset 8.
                            Array.Copy(CommandProc.m_pPacketBuffer, 10, _templateData, 0, 570);

                            _fingerData = string.Empty;
                            for (int nIndex = 0; nIndex < 570; nIndex++)
                            {
                                _fingerData += String.Format("{0:X2}", _templateData[nIndex]);
                            }
                        }
                    }
                    break;

                case 282:
                    {
                        if (nRet == (int)ERROR.NO_ERROR)
                        {
                            // Only a length of exactly 572 is accepted as a template reply. Any
                            // other length reports a failed read even though the return value was
                            // NO_ERROR.
                            if (nLen != 572)
                            {
                                ReadFingerTemplate(false);
                            }
                            else
                            {
                                Array.Copy(CommandProc.m_pPacketBuffer, 8, _templateData, 0, 570);
                                ReadFingerTemplate(true);
                            }
                        }
                        else
                        {
                            ReadFingerTemplate(false);
                        }
                    }
                    break;

                // Builds the grayscale bitmap from g_pImageBuf the same way as
                // OnReadFingerTemplate, then passes ownership to the ReadFingerImage handlers,
                // which put it in the picture box.
                case CommandProc.CMD_UP_IMAGE:
                    {
                        if (nRet == (int)ERROR.NO_ERROR)
                        {
                            #region UP_IMAGE
                            int nImageHeight = CommandProc.g_nImageHeight;
                            int nImageWidth = CommandProc.g_nImageWidth;

                            Bitmap bitmap1 = new Bitmap(nImageWidth, nImageHeight, PixelFormat.Format8bppIndexed);

                            // Change the color palette;
                            ColorPalette palette1 = bitmap1.Palette;

                            for (int i = 0; i < 256; i++)
                                palette1.Entries[i] = Color.FromArgb(255, i, i, i);

                            bitmap1.Palette = palette1;

                            // Lock the whole image
                            Rectangle lockRect = new Rectangle(0, 0, nImageWidth, nImageHeight);
                            BitmapData bmpData = bitmap1.LockBits(lockRect, ImageLockMode.WriteOnly, bitmap1.PixelFormat);

                            // Write to the temporary buffer provided by LockBits.
                            IntPtr pNative = bmpData.Scan0;
                            Marshal.Copy(CommandProc.g_pImageBuf, 0, pNative, (nImageWidth * nImageHeight));

                            bitmap1.UnlockBits(bmpData);

                            if (ReadFingerImage != null)
                                ReadFingerImage(true, bitmap1);

                            #endregion
                        }
                        else
                        {
                            if (ReadFingerImage != null)
                                ReadFingerImage(false, null);
                        }
                    }
                    break;
            }

            // This check runs after the switch above has already run. For code 293, the send
            // thread is restarted instead of marking the command done when the call succeeded, or
            // when the low byte of the error is none of 36, 65, 114 and 21. For example, an error
            // whose low byte is 65 falls through to the final branch.
            if (p_nCode == 293)
            {
                if ((nRet == (int)ERROR.NO_ERROR) ||
                        (CommandProc.LOBYTE(error) != 36 &&
                       CommandProc.LOBYTE(error) != 65 &&
                       CommandProc.LOBYTE(error) != 114 &&
                       CommandProc.LOBYTE(error) != 21))
                {
                    Array.Clear(CommandProc.m_pPacketBuffer, 0, CommandProc.PACKET_SIZE);
                    FingerCommon.CmdProc.StartSendThread();
                    return;
                }
            }
            // For codes 259 and 297, error 33 or any value from 65521 to 65524 restarts the send
            // thread with a cleared buffer.
            if (p_nCode == 259 || p_nCode == 297)
            {
                switch (error)
                {
                    case 33:
                    case 65521:
                    case 65522:
                    case 65523:
                    case 65524:
                        Array.Clear(CommandProc.m_pPacketBuffer, 0, CommandProc.PACKET_SIZE);
                        FingerCommon.CmdProc.StartSendThread();
                        return;
                }
            }

            // For codes 257, 258, 260 and 293, error 65524 also restarts the send thread.
            if (p_nCode == 260 || p_nCode == 257 ||
                   p_nCode == 258 || p_nCode == 293)
            {
                if (error == 65524)
                {
                    Array.Clear(CommandProc.m_pPacketBuffer, 0, CommandProc.PACKET_SIZE);
                    FingerCommon.CmdProc.StartSendThread();
                    return;
                }
            }

            // Every response that takes none of the restarts above ends here: the packet buffer is
            // cleared and the command is flagged as done.
            Array.Clear(CommandProc.m_pPacketBuffer, 0, CommandProc.PACKET_SIZE);
            FingerCommon.CmdProc.m_bCmdDone = true;

        }

        /// <summary>
        /// Maps only the low byte of the error code to a message. For example, 0x0121 and 0x0021
        /// both select case 33. Unknown values get a generic error text.
        /// </summary>
        public string GetErrorMsg(ushort p_nErrorCode)
        {
            string strMsg;
            switch (CommandProc.LOBYTE(p_nErrorCode))
            {
                case 17:
                    strMsg = "1：1실패";
                    break;
                case 18:
                    strMsg = "1：N실패";
                    break;
                case 19:
                    strMsg = "그런 지문은 없다";
                    break;
                case 20:
                    strMsg = "지문이 이미 있습니다";
                    break;
                case 21:
                    strMsg = "지문이 비어 있습니다";
                    break;
                case 22:
                    strMsg = "번호 없음";
                    break;
                case 23:
                    strMsg = "손상된 템플릿 없음";
                    break;
                case 24:
                    strMsg = "잘못된 지문 데이터";
                    break;
                case 25:
                    strMsg = "지문 반복 : ";
                    break;
                case 32:
                    strMsg = "손가락이 너무 빨리 떠난다.";
                    break;
                case 33:
                    strMsg = "이미지 품질이 좋지 않음";
                    break;
                case 34:
                    strMsg = "이미지가 너무 작습니다.";
                    break;
                case 35:
                    strMsg = "제한 시간";
                    break;
                case 36:
                    strMsg = "통신이 암호화 됨";
                    break;
                case 48:
                    strMsg = "만들기실패";
                    break;
                case 65:
                    strMsg = "취소됨";
                    break;
                case 80:
                    strMsg = "내부 오류";
                    break;
                case 81:
                    strMsg = "메모리 오류 ";
                    break;
                case 82:
                    strMsg = "비정상적인 ";
                    break;
                case 96:
                    strMsg = "잘못된 지문 번호";
                    break;
                case 112:
                    strMsg = "매개 변수가 잘못되었습니다.";
                    break;
                case 113:
                    strMsg = "손가락을 놔주세요.";
                    break;
                case 114:
                    strMsg = "잘못된 작업 모드";
                    break;
                case 116:
                    strMsg = "통신 비밀번호가 설정되지 않았습니다.";
                    break;
                case 117:
                    strMsg = "지문이 없습니다.";
                    break;
                case 118:
                    strMsg = "센서를 보정하십시오";
                    break;
                default:
                    strMsg = "오류";
                    break;
            }
            return (strMsg);
        }

        /// <summary>
        /// Requests the template of the captured print. It clears _templateData, builds a 282
        /// packet with a checksum, records 282 as the current command and sends it. If the send
        /// fails, it disconnects and reports failure. If the immediate return is already an error,
        /// it hands the reply to DisplayResponsePacket, whose 282 branch reports failure. Otherwise
        /// it starts the send thread, and the reply arrives later through ProcessMessage.
        /// </summary>
        void Run_GetFeatureOfCapturedFP()
        {
            Array.Clear(_templateData, 0, 570);
            FingerCommon.CmdProc.InitPacket(282, true);
            FingerCommon.CmdProc.AddCheckSum(true);
            DisplayCommandPacket();
            FingerCommon.CmdProc.m_nCmdCode = 282;
            if (FingerCommon.CmdProc.SEND_COMMAND(282) == false)
            {
                ReaderDisConnect();
                ReadFingerTemplate(false);
                return;
            }

            if (CommandProc.GET_PACKET_RETURN(false) != (int)ERROR.NO_ERROR)
            {
                DisplayResponsePacket(282);
                return;
            }

            FingerCommon.CmdProc.StartSendThread();
        }
    }
}

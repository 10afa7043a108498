using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VelteRel.Sol.Common.AccessControlManager;
using VelteRel.Sol.Common.AccessControlManager.FingerModule;
using Xunit;

namespace AccessControl.Tests
{
    public class FingerScanTests
    {
        const int WIDTH = 256;
        const int HEIGHT = 288;

        /// <summary>
        /// GetField gives null for a name that does not exist, so a misspelt field fails here with
        /// a NullReferenceException.
        /// </summary>
        static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        // A grey image (R = G = B) saved as PNG; returns its pixels.
        static byte[] MakeImage(string path)
        {
            byte[] pixels = new byte[WIDTH * HEIGHT];
            using (Bitmap bitmap = new Bitmap(WIDTH, HEIGHT))
            {
                for (int y = 0; y < HEIGHT; y++)
                    for (int x = 0; x < WIDTH; x++)
                    {
                        // For example, x = 1 and y = 2 give 11. Since R = G = B, the reader's grey
                        // formula (299 + 587 + 114) / 1000 returns v unchanged.
                        byte v = (byte)((x * 7 + y * y) % 256);
                        pixels[y * WIDTH + x] = v;
                        bitmap.SetPixel(x, y, Color.FromArgb(v, v, v));
                    }
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return pixels;
        }

        // The stand-in's stated rule: the mean grey of 19 x 30 blocks, in rows.
        static string Template(byte[] pixels)
        {
            string hex = string.Empty;
            // Blocks differ in size because of integer division. Column 0 covers x 0 to 12 and
            // column 1 covers x 13 to 25 (256 / 19 = 13, 512 / 19 = 26). Row 0 covers y 0 to 8 and
            // row 1 covers y 9 to 18 (288 / 30 = 9, 576 / 30 = 19).
            for (int r = 0; r < 30; r++)
                for (int c = 0; c < 19; c++)
                {
                    int sum = 0, count = 0;
                    for (int y = r * HEIGHT / 30; y < (r + 1) * HEIGHT / 30; y++)
                        for (int x = c * WIDTH / 19; x < (c + 1) * WIDTH / 19; x++)
                        {
                            sum += pixels[y * WIDTH + x];
                            count++;
                        }
                    // Two uppercase hex digits per block give 570 × 2 = 1140 characters, the
                    // length checked below.
                    hex += (sum / count).ToString("X2");
                }
            return hex;
        }

        static Process StartReader(int port, string image)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FingerReader.exe");
            string args = "\"" + exe + "\" " + port + " \"" + image + "\"";
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Without Mono the exe runs directly. Substring(exe.Length + 3) drops the quoted path:
            // two quotes and the space after them.
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? args : args.Substring(exe.Length + 3));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process reader = Process.Start(psi);
            // The port is probed up to 100 times, 100 ms apart. The probe connection is closed at
            // once; the reader serves each connection on its own thread.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return reader;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            reader.Kill();
            throw new TimeoutException("the stand-in reader did not start");
        }

        [Fact]
        public void ReadFromForm1GivesImageAndTemplate()
        {
            string image = Path.Combine(Path.GetTempPath(), "finger-" + Guid.NewGuid().ToString("N") + ".png");
            byte[] pixels = MakeImage(image);
            // The setting must be in host:port form; only the part after the colon is used.
            int port = int.Parse(ConfigurationManager.AppSettings["FingerReaderAddress"].Split(':')[1]);
            Process reader = StartReader(port, image);
            try
            {
                using (Form1 form = new Form1())
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
                {
                    FingerScan dlg = null;
                    Bitmap readImage = null;
                    // After the deadline, every tick closes each open form except Form1. This ends
                    // the click so the asserts fail instead of the test hanging.
                    DateTime deadline = DateTime.Now.AddSeconds(30);
                    timer.Interval = 50;
                    // Ticks work in steps. First they find the visible FingerScan, hook its image
                    // event and press F2 through the protected OnKeyDown. Once FingerData is
                    // filled, they click OK.
                    timer.Tick += (s, e) =>
                    {
                        if (DateTime.Now > deadline)
                        {
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                                f.Close();
                        }
                        else if (dlg == null)
                        {
                            dlg = Application.OpenForms.OfType<FingerScan>().FirstOrDefault(f => f.Visible);
                            if (dlg != null)
                            {
                                dlg.ReadFingerImage += (ok, bmp) => readImage = bmp;
                                typeof(FingerScan).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                                    .Invoke(dlg, new object[] { new KeyEventArgs(Keys.F2) });
                            }
                        }
                        else if (dlg.FingerData.Length > 0 && dlg.Visible)
                        {
                            ((Button)Field(dlg, "btnOk")).PerformClick();
                        }
                    };
                    form.Show();
                    timer.Start();
                    ((Button)Field(form, "btnRegFingerPrint")).PerformClick();
                    timer.Stop();

                    Assert.NotNull(readImage);
                    Assert.Equal(new Size(WIDTH, HEIGHT), readImage.Size);
                    Assert.Equal(1140, form.tbFingerPrint.Text.Length);
                    Assert.Equal(Template(pixels), form.tbFingerPrint.Text);
                    Assert.Equal(new Size(WIDTH, HEIGHT), ((PictureBox)Field(form, "pbFingerPrint")).Image.Size);
                    Assert.Equal("OK", form.edtRC_Result.Text);
                }
            }
            finally
            {
                reader.Kill();
                File.Delete(image);
            }
        }

        [Fact]
        public void CommandPacketFieldsAndChecksumReadBack()
        {
            CommandProc proc = new CommandProc(null);
            proc.InitPacket(282, true);
            proc.AddCheckSum(true);

            Assert.Equal(282, CommandProc.GET_PACKET_COMMAND(true));
            Assert.Equal(2, CommandProc.GET_PACKET_LEN(true));
            Assert.Equal(0, CommandProc.GET_PACKET_RETURN(true));
            // No data: the checksum is the first word after the header.
            Assert.Equal(0x55 + 0xAA + (282 & 0xFF) + (282 >> 8) + 2, CommandProc.GET_PACKET_RCMDATA(0, true));
        }

        [Fact]
        public void TemplateResponseOfWrongLengthFails()
        {
            using (FingerScan dlg = new FingerScan())
            {
                bool? read = null;
                dlg.ReadFingerTemplate += ok => read = ok;

                FingerCommon.CmdProc.InitPacket(282, false);
                // A length of 572 is the 2-byte return word plus the 570 template bytes. Byte 8 is
                // the first data byte, so FingerData starting with "AB" shows the data is read
                // from there as uppercase hex.
                CommandProc.m_pPacketBuffer[4] = 572 & 0xFF;
                CommandProc.m_pPacketBuffer[5] = 572 >> 8;
                CommandProc.m_pPacketBuffer[8] = 0xAB;
                dlg.DisplayResponsePacket(282);
                Assert.True(read);
                Assert.StartsWith("AB", dlg.FingerData);

                FingerCommon.CmdProc.InitPacket(282, false);
                // A length of 100 leaves 98 data bytes, not 570, so the dialog reports failure. It
                // also clears the "AB…" text left by the first response.
                CommandProc.m_pPacketBuffer[4] = 100;
                dlg.DisplayResponsePacket(282);
                Assert.False(read);
                Assert.Equal(string.Empty, dlg.FingerData);
            }
        }
    }
}

// Stand-in for the USB fingerprint reader (a device, not rebuilt here). It listens on loopback at
// the port it is given and serves each connection the enrolment program opens, answering the
// commands of the reader's protocol (see CommandProc in VelteRel.Sol.Common.AccessControlManager) in the same packet layout:
//   1    test connection: NO_ERROR.
//   300  up-image: "captures" the finger from the image file named on the command line, turned
//        into 8-bit grey ((299 R + 587 G + 114 B) / 1000) at 256 x 288 pixels; answers the width
//        and height, then the pixels. Started without an image, it answers with an error, as a
//        reader with no finger on it would.
//   282  template of the last captured finger: 570 bytes, the mean grey of 570 blocks, 19 across
//        by 30 down, in rows from the top left; block (c, r) covers x from c * 256 / 19 up to
//        (c + 1) * 256 / 19 and y from r * 288 / 30 up to (r + 1) * 288 / 30.
// Usage: FingerReader <port> [image]
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FingerReader
{
    class Program
    {
        const int WIDTH = 256;
        const int HEIGHT = 288;
        const int COLUMNS = 19;
        const int ROWS = 30;
        const ushort ERR_FAIL = 1;
        const ushort ERR_TIMEOUT = 35;
        const ushort ERR_INVALID_PARAM = 112;

        static string imagePath;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: FingerReader <port> [image]");
                return 2;
            }
            imagePath = args.Length > 1 ? args[1] : null;

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Finger reader on {0}, finger image: {1}", listener.LocalEndpoint, imagePath ?? "(none)");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => Serve(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            Console.WriteLine("Connected: {0}", client.Client.RemoteEndPoint);
            byte[] pixels = null;
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte[] command;
                    while ((command = ReadPacket(stream)) != null)
                    {
                        ushort code = Word(command, 2);
                        switch (code)
                        {
                            case 1:
                                Console.WriteLine("Test connection");
                                Send(stream, code, 0, new byte[0]);
                                break;
                            case 300:
                                if (imagePath == null)
                                {
                                    Console.WriteLine("Up image: no finger");
                                    Send(stream, code, ERR_FAIL, Words(ERR_TIMEOUT));
                                    break;
                                }
                                pixels = Capture(imagePath);
                                Console.WriteLine("Up image: {0} x {1}", WIDTH, HEIGHT);
                                Send(stream, code, 0, Words(WIDTH, HEIGHT));
                                stream.Write(pixels, 0, pixels.Length);
                                break;
                            case 282:
                                if (pixels == null)
                                {
                                    Console.WriteLine("Template: no finger captured");
                                    Send(stream, code, ERR_FAIL, Words(ERR_TIMEOUT));
                                    break;
                                }
                                Console.WriteLine("Template: 570 bytes");
                                Send(stream, code, 0, Template(pixels));
                                break;
                            default:
                                Console.WriteLine("Unknown command {0}", code);
                                Send(stream, code, ERR_FAIL, Words(ERR_INVALID_PARAM));
                                break;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
            Console.WriteLine("Disconnected");
        }

        static byte[] Capture(string path)
        {
            using (Image image = Image.FromFile(path))
            using (Bitmap scaled = image is Bitmap && image.Width == WIDTH && image.Height == HEIGHT ? null : new Bitmap(image, WIDTH, HEIGHT))
            {
                Bitmap bitmap = scaled ?? (Bitmap)image;
                byte[] pixels = new byte[WIDTH * HEIGHT];
                for (int y = 0; y < HEIGHT; y++)
                    for (int x = 0; x < WIDTH; x++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        pixels[y * WIDTH + x] = (byte)((299 * c.R + 587 * c.G + 114 * c.B) / 1000);
                    }
                return pixels;
            }
        }

        static byte[] Template(byte[] pixels)
        {
            byte[] template = new byte[COLUMNS * ROWS];
            for (int r = 0; r < ROWS; r++)
                for (int c = 0; c < COLUMNS; c++)
                {
                    int sum = 0, count = 0;
                    for (int y = r * HEIGHT / ROWS; y < (r + 1) * HEIGHT / ROWS; y++)
                        for (int x = c * WIDTH / COLUMNS; x < (c + 1) * WIDTH / COLUMNS; x++)
                        {
                            sum += pixels[y * WIDTH + x];
                            count++;
                        }
                    template[r * COLUMNS + c] = (byte)(sum / count);
                }
            return template;
        }

        // A packet: prefix (55 AA command, AA 55 response), code, length (return word and data),
        // return, data, checksum (sum of the bytes before it); words little-endian.
        static byte[] ReadPacket(Stream stream)
        {
            byte[] header = ReadExactly(stream, 8);
            if (header == null)
                return null;
            int length = Word(header, 4);
            byte[] rest = ReadExactly(stream, length);
            if (rest == null)
                return null;
            byte[] packet = new byte[8 + length];
            Array.Copy(header, packet, 8);
            Array.Copy(rest, 0, packet, 8, length);
            if (header[0] != 0x55 || header[1] != 0xAA || length < 2 || Word(packet, 6 + length) != Sum(packet, 6 + length))
                throw new IOException("bad command packet");
            return packet;
        }

        static void Send(Stream stream, ushort code, ushort ret, byte[] data)
        {
            byte[] packet = new byte[10 + data.Length];
            packet[0] = 0xAA;
            packet[1] = 0x55;
            SetWord(packet, 2, code);
            SetWord(packet, 4, (ushort)(2 + data.Length));
            SetWord(packet, 6, ret);
            Array.Copy(data, 0, packet, 8, data.Length);
            SetWord(packet, 8 + data.Length, Sum(packet, 8 + data.Length));
            stream.Write(packet, 0, packet.Length);
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        static byte[] Words(params ushort[] values)
        {
            byte[] data = new byte[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
                SetWord(data, i * 2, values[i]);
            return data;
        }

        static ushort Word(byte[] buffer, int offset)
        {
            return (ushort)(buffer[offset] | (buffer[offset + 1] << 8));
        }

        static void SetWord(byte[] buffer, int offset, ushort value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
        }

        static ushort Sum(byte[] buffer, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
                sum += buffer[i];
            return (ushort)sum;
        }
    }
}

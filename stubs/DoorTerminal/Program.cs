// Stand-in for the networked door terminal (a device, not rebuilt here). It listens on loopback at
// the port it is given, with the TID it is given, and serves one connection at a time. It checks
// each frame (06 02, length, TID, checksum, ETX), keeps a user table (card, and fingerprint when
// one is sent) and the door mode, and answers each command with a reply frame: 06 02, the length
// (9, the whole frame), TID, the command byte, a result byte, checksum, ETX. A line typed on its
// console, "card <decimal number> [C|K|B]", sends a certification frame as a swipe would.
// Usage: DoorTerminal <port> <tid>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace DoorTerminal
{
    class Program
    {
        // Result bytes.
        const byte SUCCESS = 0x00;
        const byte DATA_FORMAT_ERROR = 0x02;
        const byte NOT_FOUND_ID_LOG = 0x03;
        const byte CHECK_SUM_ERROR = 0x04;
        const byte EXIST_ID = 0x05;
        const byte UNKNOWN_COMMANT = 0x08;

        static byte tid;
        static string mode = "normal";
        static readonly Dictionary<string, string> users = new Dictionary<string, string>();
        static readonly object sync = new object();
        static NetworkStream current;

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: DoorTerminal <port> <tid>");
                return 2;
            }
            tid = byte.Parse(args[1]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Door terminal {0} on {1}", tid, listener.LocalEndpoint);

            System.Threading.Thread console = new System.Threading.Thread(ReadConsole);
            console.IsBackground = true;
            console.Start();

            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("Connected: {0}", client.Client.RemoteEndPoint);
                    lock (sync)
                        current = client.GetStream();
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                    lock (sync)
                        current = null;
                    Console.WriteLine("Disconnected");
                }
            }
        }

        static void ReadConsole()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                uint number;
                if (words.Length < 2 || words[0] != "card" || !uint.TryParse(words[1], out number))
                {
                    Console.WriteLine("card <decimal number> [C|K|B]");
                    continue;
                }
                string type = words.Length > 2 ? words[2].ToUpperInvariant() : "C";
                byte readType = type == "K" ? (byte)'K' : type == "B" ? (byte)0x03 : (byte)'C';

                List<byte> frame = new List<byte> { 0x02 };
                frame.AddRange(Encoding.ASCII.GetBytes(number.ToString()));
                frame.AddRange(new byte[] { readType, 0x00, 0x03 });
                Write(frame.ToArray());
                Console.WriteLine("Swipe: {0} ({1})", number, type);
            }
        }

        static void Write(byte[] frame)
        {
            lock (sync)
            {
                if (current == null)
                {
                    Console.WriteLine("No connection");
                    return;
                }
                try
                {
                    current.Write(frame, 0, frame.Length);
                }
                catch (IOException ex)
                {
                    Console.WriteLine("Send failed: {0}", ex.Message);
                }
            }
        }

        static void Serve(Stream stream)
        {
            List<byte> pending = new List<byte>();
            byte[] chunk = new byte[1024];
            int read;
            while ((read = stream.Read(chunk, 0, chunk.Length)) > 0)
            {
                for (int i = 0; i < read; i++)
                    pending.Add(chunk[i]);

                while (pending.Count >= 4)
                {
                    if (pending[0] != 0x06 || pending[1] != 0x02)
                    {
                        Console.WriteLine("Bad header {0:X2} {1:X2}: byte dropped", pending[0], pending[1]);
                        pending.RemoveAt(0);
                        continue;
                    }
                    int length = pending[2] * 256 + pending[3];
                    if (length < 8)
                    {
                        Console.WriteLine("Bad length {0}: byte dropped", length);
                        pending.RemoveAt(0);
                        continue;
                    }
                    if (pending.Count < length)
                        break;
                    byte[] frame = pending.GetRange(0, length).ToArray();
                    pending.RemoveRange(0, length);
                    Handle(frame);
                }
            }
        }

        static void Handle(byte[] frame)
        {
            Console.WriteLine("Frame: {0}", BitConverter.ToString(frame, 0, Math.Min(frame.Length, 24)) + (frame.Length > 24 ? "-..." : ""));
            byte command = frame[5];
            if (frame[4] != tid)
            {
                Console.WriteLine("  TID {0} is not this terminal's: ignored", frame[4]);
                return;
            }

            byte sum = 0;
            for (int i = 0; i < frame.Length - 2; i++)
                sum += frame[i];

            byte result;
            if (frame[frame.Length - 1] != 0x03)
            {
                Console.WriteLine("  no ETX");
                result = DATA_FORMAT_ERROR;
            }
            else if (frame[frame.Length - 2] != sum)
            {
                Console.WriteLine("  checksum {0:X2}, expected {1:X2}", frame[frame.Length - 2], sum);
                result = CHECK_SUM_ERROR;
            }
            else
            {
                result = Execute(command, frame);
            }

            byte[] reply = { 0x06, 0x02, 0x00, 0x09, tid, command, result, 0x00, 0x03 };
            for (int i = 0; i < 7; i++)
                reply[7] += reply[i];
            Write(reply);
            Console.WriteLine("  reply: result {0:X2}", result);
        }

        static byte Execute(byte command, byte[] frame)
        {
            switch (command)
            {
                case 0x38:
                    Console.WriteLine("  door opened");
                    return SUCCESS;
                case 0x39:
                    Console.WriteLine("  status: door mode {0}, {1} users", mode, users.Count);
                    return SUCCESS;
                case 0x60:
                    mode = "always closed";
                    Console.WriteLine("  door mode: {0}", mode);
                    return SUCCESS;
                case 0x61:
                    mode = "always open";
                    Console.WriteLine("  door mode: {0}", mode);
                    return SUCCESS;
                case 0x62:
                    mode = "normal";
                    Console.WriteLine("  door mode: {0}", mode);
                    return SUCCESS;
                case 0x10:
                case 0x40:
                    {
                        if (frame.Length < 12)
                            return DATA_FORMAT_ERROR;
                        string card = BitConverter.ToString(frame, 6, 4).Replace("-", "");
                        if (users.ContainsKey(card))
                        {
                            Console.WriteLine("  user {0} exists", card);
                            return EXIST_ID;
                        }
                        // The fingerprint lies 12 bytes after the card, up to the checksum.
                        string finger = command == 0x40 && frame.Length > 24 ? BitConverter.ToString(frame, 22, frame.Length - 24).Replace("-", "") : null;
                        users[card] = finger;
                        Console.WriteLine("  user {0} added{1}", card, finger != null ? ", with a fingerprint of " + finger.Length / 2 + " bytes" : "");
                        return SUCCESS;
                    }
                case 0x11:
                    {
                        if (frame.Length < 12)
                            return DATA_FORMAT_ERROR;
                        string card = BitConverter.ToString(frame, 6, 4).Replace("-", "");
                        if (!users.Remove(card))
                        {
                            Console.WriteLine("  user {0} not found", card);
                            return NOT_FOUND_ID_LOG;
                        }
                        Console.WriteLine("  user {0} deleted", card);
                        return SUCCESS;
                    }
                case 0x96:
                    Console.WriteLine("  version: door terminal stand-in 1.0");
                    return SUCCESS;
                case 0x36:
                    Console.WriteLine("  certified: door opened");
                    return SUCCESS;
                case 0x37:
                    Console.WriteLine("  certification rejected: door stays closed");
                    return SUCCESS;
                default:
                    Console.WriteLine("  unknown command {0:X2}", command);
                    return UNKNOWN_COMMANT;
            }
        }
    }
}

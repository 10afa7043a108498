/*
 * Events are wired before Connect, and the main thread then reads typed lines until input ends.
 * Each line's first word picks one device call. Certification requests are answered from inside
 * the OnReceiveData handler, so the answer goes out as soon as the request is received. Close is
 * the last call on the device.
 */
using System;
using System.Collections.Generic;
using VelteRel.Sol.Common.Device.AccessControl;

namespace DoorControl
{
    /// <summary>
    /// Connects an AccessControlDevice to a door terminal and drives it from typed commands. A
    /// certification request is answered with success when the card is in the user list, and
    /// rejected otherwise.
    /// </summary>
    class Program
    {
        const string Help = "open | alwaysopen | alwaysclose | normal | add CARD [FINGERHEX] | delete CARD | deleteall | users | version | status";

        static int Main(string[] args)
        {
            // Host, port and tid are all required; exit code 2 marks a usage error and 0 a normal
            // end.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: DoorControl <host> <port> <tid>");
                return 2;
            }

            AccessControlDevice device = new AccessControlDevice();
            // With Reconnect on, a dropped link raises DISCONNECTED and later CONNECTED again
            // through OnConnected, as the reconnect test checks.
            device.Reconnect = true;
            device.ReconnectTime = 3000;
            device.OnConnected += (socketID, state) => Console.WriteLine("[{0}] {1}", socketID, state);
            device.OnReceiveData += (socketID, packet) =>
            {
                Console.WriteLine("[{0}] {1}, result {2}, readType {3}, data {4}", socketID, packet, packet.result, packet.readType, packet.data);
                if (packet.command == PacketCommand.LOG_CERTIFICATION_REQ)
                {
                    // The card arrives as the hex form of the swiped decimal number, as the tests
                    // show: 305419896 becomes "12345678". The match ignores case, so a card added
                    // as "0a0b0c0d" still matches "0A0B0C0D".
                    string card = (string)packet.data;
                    // GetUserList is the device's own list, kept by AddUser and DeleteUser even
                    // with no terminal connected, as the tests show.
                    if (device.GetUserList().Exists(u => string.Equals(u, card, StringComparison.OrdinalIgnoreCase)))
                    {
                        Console.WriteLine("card {0}: certified", card);
                        device.SendCommand(new PK_Certification_Success());
                    }
                    else
                    {
                        Console.WriteLine("card {0}: rejected", card);
                        device.Reject();
                    }
                }
            };
            device.Connect(args[0], int.Parse(args[1]), int.Parse(args[2]));
            Console.WriteLine(Help);

            string line;
            // The loop ends only when standard input closes and ReadLine gives null; Close then
            // runs.
            while ((line = Console.ReadLine()) != null)
            {
                // RemoveEmptyEntries keeps repeated spaces from giving empty words, so a blank
                // line is skipped.
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                switch (words[0])
                {
                    case "open": device.OpenDoor(); break;
                    case "alwaysopen": device.AlwaysOpenDoor(); break;
                    case "alwaysclose": device.AlwaysCloseDoor(); break;
                    case "normal": device.NomalDoor(); break;
                    case "add":
                        // A third word is sent as the fingerprint in hex, for example 1140
                        // characters for 570 bytes. A bare "add" with no card sends nothing.
                        if (words.Length > 2)
                            device.AddUser(words[1], words[2]);
                        else if (words.Length > 1)
                            device.AddUser(words[1]);
                        break;
                    case "delete":
                        if (words.Length > 1)
                            device.DeleteUser(words[1]);
                        break;
                    case "deleteall": device.DeleteAllUser(); break;
                    case "users":
                        List<string> users = device.GetUserList();
                        Console.WriteLine("{0} users: {1}", device.GetUserCount(), string.Join(", ", users.ToArray()));
                        break;
                    case "version": device.SendCommand(new PK_ChcekVersion()); break;
                    case "status": device.SendCommand(new PK_DoorStatus()); break;
                    // Any unknown first word prints the help again.
                    default: Console.WriteLine(Help); break;
                }
            }
            device.Close();
            return 0;
        }
    }
}

/*
 * Holds one device command with its size, read type, tid, result and two untyped payload slots.
 */
using System;

namespace VelteRel.Sol.Common.Device.AccessControl
{
    public class BasePacket
    {
        public PacketCommand command;
        public int size;
        public ReadType readType;
        public Object data;
        public Object data2;
        public int tid;

        /// <summary>
        /// Stays NONE, the zero value, until assigned.
        /// </summary>
        public CommandResult result;

        public override string ToString()
        {
            return "Command : " + command.ToString() + ", Size = " + size;
        }
    }
}

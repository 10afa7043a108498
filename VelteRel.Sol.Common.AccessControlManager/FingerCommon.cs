namespace VelteRel.Sol.Common.AccessControlManager
{
    /// <summary>
    /// The reader's protocol and transport, shared by the program. Each new FingerScan replaces
    /// both, binding them to itself.
    /// </summary>
    public static class FingerCommon
    {
        public static CommandProc CmdProc;
        public static USBComm USBComm;
    }
}

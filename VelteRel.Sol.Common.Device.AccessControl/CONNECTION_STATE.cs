namespace VelteRel.Sol.Common.Net
{
    /// <summary>
    /// State a door-terminal connection raises through DelegateConnected.
    /// </summary>
    public enum CONNECTION_STATE
    {
        CONNECTED,
        DISCONNECTED
    }
}

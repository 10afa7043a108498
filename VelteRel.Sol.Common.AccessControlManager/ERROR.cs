namespace VelteRel.Sol.Common.AccessControlManager
{
    /// <summary>
    /// Return word of a reader response; any other value is a failure, with the error word in the
    /// response data.
    /// </summary>
    public enum ERROR
    {
        NO_ERROR = 0
    }
}

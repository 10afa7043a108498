namespace VelteRel.Sol.Common.Device.AccessControl
{
    /// <summary>
    /// NONE is zero; CARD and BARCODE follow NUMBER as 2 and 3.
    /// </summary>
    public enum ReadType
    {
        NONE = 0,
        NUMBER = 1,
        CARD,
        BARCODE
    }
}

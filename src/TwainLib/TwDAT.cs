namespace TwainLib
{
    /// <summary>
    /// Data argument types: which structure a DSM_Entry call carries.
    /// </summary>
    internal enum TwDAT : short
    {
        Capability = 0x0001,
        Event = 0x0002,
        Identity = 0x0003,
        Parent = 0x0004,
        PendingXfers = 0x0005,
        SetupFileXfer = 0x0007,
        UserInterface = 0x0009,
        ImageFileXfer = 0x0105
    }
}

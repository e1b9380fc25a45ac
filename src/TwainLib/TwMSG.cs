namespace TwainLib
{
    /// <summary>
    /// Messages: the operation a DSM_Entry call asks for, and the events a source answers with.
    /// </summary>
    internal enum TwMSG : short
    {
        Get = 0x0001,
        GetDefault = 0x0003,
        Set = 0x0006,
        XFerReady = 0x0101,
        CloseDSReq = 0x0102,
        CloseDSOK = 0x0103,
        DeviceEvent = 0x0104,
        OpenDSM = 0x0301,
        CloseDSM = 0x0302,
        OpenDS = 0x0401,
        CloseDS = 0x0402,
        UserSelect = 0x0403,
        DisableDS = 0x0501,
        EnableDS = 0x0502,
        ProcessEvent = 0x0601,
        EndXfer = 0x0701
    }
}

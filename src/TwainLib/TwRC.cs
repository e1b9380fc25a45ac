namespace TwainLib
{
    /// <summary>
    /// Return codes of DSM_Entry.
    /// </summary>
    internal enum TwRC : short
    {
        Success = 0,
        Failure = 1,
        CheckStatus = 2,
        Cancel = 3,
        DSEvent = 4,
        NotDSEvent = 5,
        XferDone = 6,
        EndOfList = 7
    }
}

/*
 * Command codes run from Not (-1) and Null (0) up to DeviceEvent (4).
 */
namespace TwainLib
{
    public enum TwainCommand
    {
        Not = -1,
        Null = 0,
        TransferReady = 1,
        CloseRequest = 2,
        CloseOk = 3,
        DeviceEvent = 4
    }
}

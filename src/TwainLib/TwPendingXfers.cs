using System.Runtime.InteropServices;
namespace TwainLib
{
    /// <summary>
    /// How many transfers are still pending after one ends.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct TwPendingXfers
    {
        public short Count;
        public int EOJ;
    }
}

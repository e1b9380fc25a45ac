/*
 * Sequential, two-byte-packed pair of a native pointer and a short message code.
 */
using System.Runtime.InteropServices;
namespace TwainLib
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct TwEvent
    {
        public nint EventPtr;
        public short Message;
    }
}

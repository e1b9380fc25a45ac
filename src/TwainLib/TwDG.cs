using System;

namespace TwainLib
{
    /// <summary>
    /// Flags enum; values are separate bits, so groups combine with bitwise OR.
    /// </summary>
    [Flags]
    internal enum TwDG : short
    {
        Control = 0x0001, // data group control
        Image = 0x0002, // data group image
        Audio = 0x0004  // reserved
    }
}

/*
 * Short codes for TWAIN container kinds; DontCare is the only negative value.
 */
namespace TwainLib
{
    internal enum TwOn : short
    {
        Array = 3,
        Enum = 4,
        One = 5,
        Range = 6,
        DontCare = -1
    }
}

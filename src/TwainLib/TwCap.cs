/*
 * Short-sized TWAIN capability identifiers, one for each named scanner setting.
 */
namespace TwainLib
{
    internal enum TwCap : short
    {
        XferCount = 0x0001,
        ICompression = 0x0100,
        IPixelType = 0x0101,
        IUnits = 0x0102,
        IXferMech = 0x0103
    }
}

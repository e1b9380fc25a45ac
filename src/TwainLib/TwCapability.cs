using System.Runtime.InteropServices;
namespace TwainLib
{
    /// <summary>
    /// One capability with a single value (TwOn.One): Container points to the value's item type
    /// (short) followed by the value (int).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct TwCapability
    {
        public TwCap Cap;
        public TwOn ConType;
        public nint Container;
    }
}

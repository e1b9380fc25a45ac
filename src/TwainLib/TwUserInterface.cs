using System.Runtime.InteropServices;
namespace TwainLib
{
    /// <summary>
    /// Enables a source; ShowUI and ModalUI are TWAIN booleans (0 or 1).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct TwUserInterface
    {
        public short ShowUI;
        public short ModalUI;
        public nint ParentHandle;
    }
}

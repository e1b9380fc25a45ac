using System.Runtime.InteropServices;
namespace TwainLib
{
    /// <summary>
    /// The file that a file transfer writes; the name is a 256-character field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Ansi)]
    internal struct TwSetupFileXfer
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FileName;
        public short Format;
        public short VRefNum;
    }
}

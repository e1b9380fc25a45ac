/*
 * Records one recognized text or image block: its location rectangle, cluster number, hide flag,
 * recognized character, and a boolean pixel grid with its width and height.
 */
using System.Drawing;

namespace Bytescout.Ocr
{
    public enum BlockType { btText, btImage };

    public struct TextBlockRec
    {
        BlockType enumBlockType;
        public Rectangle rectLocation;
        public int ClusterID;
        public bool bHide;

        public char charRecognized;

        public bool[,] bBitmap;    // internal representation of the character
        public int iBitmapWidth;
        public int iBitmapHeight;
    };
}

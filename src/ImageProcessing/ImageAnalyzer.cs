using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Bytescout.Ocr;
using ProgressCallbacks;

namespace ImageProcessing
{
    /// <summary>
    /// Finds the separate blocks of connected ink on a binarized page, ink black and paper white.
    /// </summary>
    class ImageAnalyzer
    {
        public Bitmap SourceBitmap;
        public ProgressHandler OnProgress;
        public List<TextBlockRec> Regions = new List<TextBlockRec>();

        /// <summary>
        /// Puts one region for each block of 8-connected ink into Regions, reporting whole
        /// percentages from 0 to 100.
        /// </summary>
        public void Analyze()
        {
            int width = SourceBitmap.Width;
            int height = SourceBitmap.Height;
            // LockBits converts a 1 bpp page to 32 bpp as well.
            BitmapData data = SourceBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] pixels = new int[width * height];
            for (int y = 0; y < height; y++)
                Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * width, width);
            SourceBitmap.UnlockBits(data);

            bool[] ink = new bool[width * height];
            for (int i = 0; i < pixels.Length; i++)
                ink[i] = (pixels[i] & 0xff) < 128;

            Regions.Clear();
            int[] stack = new int[width * height];
            List<int> block = new List<int>();
            int lastPercent = -1;
            for (int y = 0; y < height; y++)
            {
                int percent = y * 100 / height;
                if (percent != lastPercent && OnProgress != null)
                    OnProgress(percent);
                lastPercent = percent;
                for (int x = 0; x < width; x++)
                {
                    if (!ink[y * width + x])
                        continue;
                    // Flood the block from this pixel, clearing its ink as it goes.
                    block.Clear();
                    int top = 0;
                    stack[top++] = y * width + x;
                    ink[y * width + x] = false;
                    int left = x, right = x, upper = y, lower = y;
                    while (top > 0)
                    {
                        int p = stack[--top];
                        block.Add(p);
                        int px = p % width, py = p / width;
                        left = Math.Min(left, px);
                        right = Math.Max(right, px);
                        upper = Math.Min(upper, py);
                        lower = Math.Max(lower, py);
                        for (int ny = Math.Max(0, py - 1); ny <= Math.Min(height - 1, py + 1); ny++)
                            for (int nx = Math.Max(0, px - 1); nx <= Math.Min(width - 1, px + 1); nx++)
                            {
                                if (ink[ny * width + nx])
                                {
                                    ink[ny * width + nx] = false;
                                    stack[top++] = ny * width + nx;
                                }
                            }
                    }

                    TextBlockRec region = new TextBlockRec();
                    region.rectLocation = new Rectangle(left, upper, right - left + 1, lower - upper + 1);
                    region.iBitmapWidth = region.rectLocation.Width;
                    region.iBitmapHeight = region.rectLocation.Height;
                    region.bBitmap = new bool[region.iBitmapWidth, region.iBitmapHeight];
                    foreach (int p in block)
                        region.bBitmap[p % width - left, p / width - upper] = true;
                    region.ClusterID = Regions.Count;
                    Regions.Add(region);
                }
            }
            if (OnProgress != null)
                OnProgress(100);
        }

        /// <summary>
        /// With removeSpecks, drops the blocks too small to be a character or a line.
        /// </summary>
        public void FilterRegions(bool removeSpecks)
        {
            if (removeSpecks)
                Regions.RemoveAll(delegate(TextBlockRec r) { return r.rectLocation.Width < 3 && r.rectLocation.Height < 3; });
        }

        /// <summary>
        /// A fill-in line: a long, thin, horizontal run of ink, a few pixels thick in each column
        /// even when the page is a little askew.
        /// </summary>
        public bool IsInputField(Bitmap bmp, TextBlockRec region)
        {
            int width = region.iBitmapWidth, height = region.iBitmapHeight;
            if (width < 40 || width < 8 * height)
                return false;
            int count = 0;
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    if (region.bBitmap[x, y])
                        count++;
            return count <= 4 * width;
        }
    }
}

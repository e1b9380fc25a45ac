/*
 * Filters and geometry operations for System.Drawing bitmaps: smoothing, noise removal,
 * black-and-white and grayscale conversion, 1-bit output, and rotation by a given or measured
 * angle. Some methods read and write one pixel at a time with GetPixel and SetPixel. Others lock
 * the bitmap as 32- or 24-bit pixels, copy them into a managed byte array, work there, and copy
 * the results back before unlocking. Some write into a separate output bitmap; others modify or
 * replace a bitmap passed by ref. The skew methods derive an angle from ink coordinates and hand
 * it to RotateBitmap.
 */
using System;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using Bytescout.FormTools;

namespace ImageProcessing
{
    /// <summary>
    /// Every member is static and no field is changed after initialisation, so calls share nothing
    /// but the bitmaps handed to them. A bitmap locked by one method cannot be locked again until
    /// it is unlocked.
    /// </summary>
    class ImageProcessor
    {
        /// <summary>
        /// Receives the integer percentage that RemoveNoise computes from its column index.
        /// </summary>
        public delegate void ProgressCallback(int iPercentComplete);

        // gdi32, user32 dlls...
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hGdiObj);
        /// <summary>
        /// GetDC with a zero window handle returns the screen's device context.
        /// ConvertViaGdiMonochrome uses it only as a template for compatible memory contexts and
        /// gives it back through ReleaseDC.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);
        [DllImport("gdi32.dll")]
        public static extern int DeleteDC(IntPtr hdc);
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);
        [DllImport("gdi32.dll")]
        public static extern int BitBlt(IntPtr hdcDest, int xDest, int yDest, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int dwRop);

        /// <summary>
        /// Returns a handle to a new device-independent bitmap described by the BITMAPINFO and
        /// writes the address of its pixel memory to ppvBits. With a zero section handle, the
        /// system allocates that memory.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO pbmi, uint pila, out IntPtr ppvBits, IntPtr hSection, uint dwOffset);

        /// <summary>
        /// Мягкое поточечное сглаживание цветного изображения небольшим фиксированным фильтром-квадратом
        /// </summary>
        /// <param name="Img"></param>
        public static void ApplyBlur(Bitmap Img, Bitmap Img_return)
        {
            // Only pixels at least two from every edge are written, since the 5 x 5 window needs
            // two neighbours on each side. The two-pixel border of Img_return keeps its previous
            // contents, and an image under 5 pixels in either dimension is not touched.
            for (int x = 2; x < Img.Width - 2; x++)
                for (int y = 2; y < Img.Height - 2; y++)
                {
                    int R,
                        G,
                        B;
                    R = 0;
                    G = 0;
                    B = 0;
                    byte A;
                    Color px;
                    px = Img.GetPixel(x, y);
                    // Alpha is kept from the centre pixel while red, green and blue are averaged,
                    // so transparency is not blurred.
                    A = px.A;
                    // The window runs from -2 to 2 on each axis around the pixel, 5 x 5 = 25
                    // samples, so a uniform value of 200 comes out as 200.
                    for (int i = -2; i <= 2; i++)
                        for (int j = -2; j <= 2; j++)
                        {
                            px = Img.GetPixel(x + i, y + j);
                            R += px.R;
                            G += px.G;
                            B += px.B;
                        }
                    // Integer division truncates: a window summing to 5000 red gives 200, and one
                    // summing to 5024 still gives 200.
                    R /= 25;
                    G /= 25;
                    B /= 25;
                    Img_return.SetPixel(x, y, Color.FromArgb(A, R, G, B));
                }
        }

        /// <summary>
        /// Smooths with the same 5 x 5 window as ApplyBlur, but works on locked pixel buffers
        /// instead of GetPixel and weights the centre eight times as much as each neighbour.
        /// Img_return must be at least as large as Img, because the same rectangle locks both.
        /// </summary>
        public static void ApplyWeightedBlur(Bitmap Img, Bitmap Img_return)
        {
            Rectangle rect = new Rectangle(0, 0, Img.Width, Img.Height);

            // Lock the bitmap's bits.  
            BitmapData imgData =
                Img.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            // Locked WriteOnly, so Img_return's old pixels are never read; the copy at the end
            // replaces the whole locked area.
            BitmapData imgData_return =
                Img_return.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            // Get the address of the first line.
            IntPtr ptr = imgData.Scan0;
            IntPtr ptr_return = imgData_return.Scan0;

            // Declare an array to hold the bytes of the bitmap.
            int bytes = imgData.Width * imgData.Height * 4;
            // With 32-bit pixels a row is exactly Width * 4 bytes with no padding, so a pixel sits
            // at (y * Width + x) * 4.
            byte[] rgbValues = new byte[bytes];
            // The output buffer starts at zero and only pixels inside the loops are written, so the
            // whole border stays zero when copied back.
            byte[] rgbValues_ret = new byte[bytes];

            // Copy the RGB values into the array.
            Marshal.Copy(ptr, rgbValues, 0, bytes);

                        for (int x = 2; x < Img.Width - 2; x++)
                            for (int y = 2; y < Img.Height - 2; y++)
                            {
                                int R,
                                    G,
                                    B;
                                R = 0;
                                G = 0;
                                B = 0;
                                
                                for (int i = -2; i <= 2; i++)
                                    for (int j = -2; j <= 2; j++)
                                    {
                                        // The centre pixel has weight 1 and the other 24 of the
                                        // 5 x 5 window one eighth each. In memory the bytes are
                                        // B, G, R, A.
                                        if (i == 0 && j == 0)
                                        {
                                            R += rgbValues[((y + j) * Img.Width + x + i) * 4 + 2];
                                            G += rgbValues[((y + j) * Img.Width + x + i) * 4 + 1];
                                            B += rgbValues[((y + j) * Img.Width + x + i) * 4 + 0];
                                        }
                                        else
                                        {
                                            R += (int)(rgbValues[((y + j) * Img.Width + x + i) * 4 + 2] * 0.125f);
                                            G += (int)(rgbValues[((y + j) * Img.Width + x + i) * 4 + 1] * 0.125f);
                                            B += (int)(rgbValues[((y + j) * Img.Width + x + i) * 4 + 0] * 0.125f);
                                        }
                                    }
                                // The weights add up to 1 + 24/8 = 4. A flat 255 area becomes
                                // (255 + 24*31)/4 = 249, as each eighth is truncated.
                                R /= 4;
                                G /= 4;
                                B /= 4;
                                rgbValues_ret[(y * Img.Width + x) * 4 + 2] = (byte)R;
                                rgbValues_ret[(y * Img.Width + x) * 4 + 1] = (byte)G;
                                rgbValues_ret[(y * Img.Width + x) * 4 + 0] = (byte)B;
                                // Alpha is taken from the centre pixel only, as in ApplyBlur.
                                rgbValues_ret[(y * Img.Width + x) * 4 + 3] = rgbValues[(y * Img.Width + x) * 4 + 3];
                            }
                        // Unlocking Img_return after this copy commits the buffer to it in the
                        // requested format.
                        Marshal.Copy(rgbValues_ret, 0, ptr_return, bytes);

                        Img.UnlockBits(imgData);
                        Img_return.UnlockBits(imgData_return);
        }

        /// <summary>
        /// Поточечное сглаживание монохромного изображения
        /// </summary>
        /// <param name="Img"></param>
        public static void ApplyMajorityThreshold(Bitmap Img, Bitmap Img_return)
        {
            // As in ApplyBlur, the two-pixel border of Img_return is not written.
            for (int x = 2; x < Img.Width - 2; x++)
                for (int y = 2; y < Img.Height - 2; y++)
                {
                    int bl_pixel = 0;
                    // The window runs from -2 to 1 on both axes, 16 pixels, and compares whole
                    // colours, so only exact opaque black is counted.
                    for (int i = -2; i < 2; i++)
                        for (int j = -2; j < 2; j++)
                        {
                            if (Img.GetPixel(x + i, y + j) == Color.FromArgb(255, 0, 0, 0))
                            {
                                bl_pixel++;
                            }
                        }
                    // Six or more black pixels in the window make the output black and any smaller
                    // count white. For example, 6 black pixels turn a white centre black, while 5
                    // turn a black centre white.
                    if (bl_pixel > 5)
                    {
                        Img_return.SetPixel(x, y, Color.FromArgb(255, 0, 0, 0));
                    }
                    else
                    {
                        Img_return.SetPixel(x, y, Color.FromArgb(255, 255, 255, 255));
                    }
                }
        }

        /// <summary>
        /// Поточечное сглаживание монохромного изображения, версия 2
        /// </summary>
        /// <param name="Img"></param>
        public static void RemoveNoise(Bitmap Img, Bitmap Img_return, ProgressCallback callback)
        {
            // Uses the same buffer scheme as ApplyWeightedBlur, with the same requirement that
            // Img_return be at least as large as Img.
            Rectangle rect = new Rectangle(0, 0, Img.Width, Img.Height);

            // Lock the bitmap's bits.  
            BitmapData imgData =
                Img.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData imgData_return =
                Img_return.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            // Get the address of the first line.
            IntPtr ptr = imgData.Scan0;
            IntPtr ptr_return = imgData_return.Scan0;

            // Declare an array to hold the bytes of the bitmap.
            int bytes = imgData.Width * imgData.Height * 4;
            byte[] rgbValues = new byte[bytes];
            // The output buffer starts zeroed, so pixels within two of the edges come out with
            // every byte zero, transparent black, after the final copy.
            byte[] rgbValues_ret = new byte[bytes];

            // Copy the RGB values into the array.
            Marshal.Copy(ptr, rgbValues, 0, bytes);

            for (int x = 2; x < Img.Width - 2; x++)
            {

                // Progress is reported once per column, before its rows, as x * 100 / Width
                // truncated. Column 100 of a 200-wide image reports 50, and the last processed
                // column, 197, reports 98.
                if (callback != null)
                {
                    float percent = x * 100f / Img.Width;

                    callback((int)percent);
                }

                for (int y = 2; y < Img.Height - 2; y++)
                {
                    int bl_pixel = 0;

                    // The window runs from -2 to 1 on each axis, 16 pixels. A pixel counts as
                    // black only when blue, green and red are 0 and alpha is 255.
                    for (int i = -2; i < 2; i++)
                        for (int j = -2; j < 2; j++)
                        {
                            if (rgbValues[((y + j) * Img.Width + x + i) * 4 + 0] == 0 &&
                                rgbValues[((y + j) * Img.Width + x + i) * 4 + 1] == 0 &&
                                rgbValues[((y + j) * Img.Width + x + i) * 4 + 2] == 0 &&
                                rgbValues[((y + j) * Img.Width + x + i) * 4 + 3] == 255)
                            {
                                bl_pixel++;
                            }
                        }
                    // A pixel stays black only if its own colour bytes are zero and at least two
                    // counted black pixels lie in the window, itself included when opaque.
                    // Isolated dots and every non-black pixel become opaque white.
                    if (bl_pixel > 1 &&
                        rgbValues[((y + 0) * Img.Width + x + 0) * 4 + 0] == 0 &&
                        rgbValues[((y + 0) * Img.Width + x + 0) * 4 + 1] == 0 &&
                        rgbValues[((y + 0) * Img.Width + x + 0) * 4 + 2] == 0)
                    {
                        rgbValues_ret[((y + 0) * Img.Width + x + 0) * 4 + 0] = 0;
                        rgbValues_ret[((y + 0) * Img.Width + x + 0) * 4 + 1] = 0;
                        rgbValues_ret[((y + 0) * Img.Width + x + 0) * 4 + 2] = 0;
                        rgbValues_ret[((y + 0) * Img.Width + x + 0) * 4 + 3] = 255;
                    }
                    else
                    {
                        rgbValues_ret[((y + 0) * Img.Width + x + 0) * 4 + 0] = 255;
                        rgbValues_ret[((y + 0) * Img.Width + x + 0) * 4 + 1] = 255;
                        rgbValues_ret[((y + 0) * Img.Width + x + 0) * 4 + 2] = 255;
                        rgbValues_ret[((y + 0) * Img.Width + x + 0) * 4 + 3] = 255;
                    }
                }
            }
            Marshal.Copy(rgbValues_ret, 0, ptr_return, bytes);

            Img.UnlockBits(imgData);
            Img_return.UnlockBits(imgData_return);
        }

        /// <summary>
        /// Covers every pixel, borders included, using GetPixel and SetPixel. Img_return must be at
        /// least as large as Img.
        /// </summary>
        public static void ConvertToBlackAndWhite(Bitmap Img, Bitmap Img_return)
        {
            for (int x = 0; x < Img.Width; x++)
                for (int y = 0; y < Img.Height; y++)
                {
                    Color px;
                    px = Img.GetPixel(x, y);
                    double v;
                    // v is luma on a 0 to 255 scale. Rounding v / 255 gives 0 below 127.5 and 1
                    // above, so a grey of 127 becomes black and a grey of 128 becomes white.
                    v = (px.R * 0.299) + (px.G * 0.587) + (px.B * 0.114);
                    double mono;
                    mono = Math.Round(v * 1 / 255);
                    if (mono == 0)
                    {
                        Img_return.SetPixel(x, y, Color.Black);
                    }
                    else
                    {
                        Img_return.SetPixel(x, y, Color.White);
                    }
                }
        }


        /// <summary>
        /// Монохромное изображение черно-белой фотографии
        /// </summary>
        /// <param name="Img"></param>
        public static void BinarizeWithThreshold( ref Bitmap Img, double threshold)
        {

            // A threshold of 0 selects the default 0.8. Any other value is used as given: above 1
            // every pixel turns black, and below 0 every pixel turns white.
            if (threshold == 0)
                threshold = 0.8;

            // Lock the bitmap's bits.  
            Rectangle rect = new Rectangle(0, 0, Img.Width, Img.Height);
            // Locked ReadWrite in 32-bit ARGB, so the page is changed in place and the ref
            // parameter is never reassigned.
            BitmapData imgData =
                Img.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            // Get the address of the first line used
            IntPtr ptr = imgData.Scan0;

            // Declare an array to hold the bytes of the bitmap. 
            // For mathematical simplicity, we still use 4 bytes per pixel.
            int bytes = imgData.Width * imgData.Height * 4;
            byte[] rgbValues = new byte[bytes];

            // Copy the RGB values into the array.
            Marshal.Copy(ptr, rgbValues, 0, bytes);

            // Manipulate the bitmap, such as changing the
            // RGB values for all pixels pixels.
            for (int counter = 0; counter < rgbValues.Length; counter += 4)
            {
                // Tally the greyscale values for the pixel
                double v;
                // The bytes are B, G, R, so the 0.114 blue weight goes to the first and the 0.299
                // red weight to the third, as in standard luma.
                v = (rgbValues[counter + 0] * 0.114) + (rgbValues[counter + 1] * 0.587) + (rgbValues[counter + 2] * 0.299);
                double mono;
                mono = v * 1 / 255;
                // mono is luma divided by 255. With the default 0.8 the cut lies at luma 204, so
                // grey 200 (0.784) turns black and grey 210 (0.824) turns white. Every pixel comes
                // out opaque.
                if (mono < threshold)
                {
                    rgbValues[counter + 0] = 0;  // Blue
                    rgbValues[counter + 1] = 0;  // Green
                    rgbValues[counter + 2] = 0; // Red
                    rgbValues[counter + 3] = 255;
                }
                else
                {
                    rgbValues[counter + 0] = 255;  // Blue
                    rgbValues[counter + 1] = 255;  // Green
                    rgbValues[counter + 2] = 255; // Red
                    rgbValues[counter + 3] = 255;
                }
            }

            // Copy the RGB values back to the bitmap
            Marshal.Copy(rgbValues, 0, ptr, bytes);

            // Unlock the bits.
            Img.UnlockBits(imgData);
        }



        /// <summary>
        /// Перевод изображения в GrayScale формат
        /// </summary>
        /// <param name="Img"></param>
        /// <returns></returns>
        public static Bitmap ToGrayscale(Bitmap Img)
        {
            Bitmap bitmap;
            // new Bitmap(width, height) is 32-bit ARGB. The caller owns the result and must
            // dispose it, while Img is only read.
            bitmap = new Bitmap(Img.Width, Img.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            // Each row gives one input channel's share of the outputs. Red 0.3, green 0.59 and
            // blue 0.11 feed all three colour outputs, alpha passes through, and the last row adds
            // nothing, so pure red becomes a grey of about 76.5 in every channel.
            ColorMatrix grayscaleMatrix = new ColorMatrix(
                    new float[][]{
                    new float[]{0.3f,0.3f ,0.3f, 0, 0},
                    new float[]{0.59f,0.59f ,0.59f,0, 0},
                    new float[]{0.11f,0.11f ,0.11f, 0, 0},
                    new float[]{ 0, 0, 0, 1, 0},
                    new float[]{ 0, 0, 0, 0, 1}});
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(grayscaleMatrix);
            graphics.DrawImage(Img, new Rectangle(0, 0, Img.Width, Img.Height), 0, 0, Img.Width, Img.Height, GraphicsUnit.Pixel, attributes);
            attributes.Dispose();
            graphics.Dispose();
            return bitmap;
        }

        protected static void SetBitPixel(int xx, int yy, BitmapData bitmapData, bool bDraw)
        {
            // In a 1-bit bitmap each row starts at yy * Stride and holds eight pixels per byte,
            // with the leftmost pixel in the highest bit. For xx = 10 the byte is yy * Stride + 1
            // and the mask is 0x80 >> 2 = 0x20.
            int index = yy * bitmapData.Stride + (xx >> 3);
            byte p = Marshal.ReadByte(bitmapData.Scan0, index);
            byte mask = (byte)(0x80 >> (xx & 0x7));
            // bDraw true sets the bit; false clears it with the inverted mask. The other seven
            // pixels in the byte keep their values. bitmapData must be a locked 1-bit buffer open
            // for writing.
            if (bDraw)
                p |= mask;
            else
                p &= (byte)(mask ^ 0xff);
            Marshal.WriteByte(bitmapData.Scan0, index, p);
        }

        /// <summary>
        /// Перевод изображения в черно-белый формат
        /// </summary>
        /// <param name="bmp"></param>
        public static void ConvertTo1Bpp(ref Bitmap bmp, double threshold)
        {
            if (threshold == 0)
                threshold = 0.8;

            // Works on a clone, so bmp's pixels are not touched. A clone that is not 32-bit
            // premultiplied ARGB is redrawn into one, so the loop can read four bytes per pixel in
            // B, G, R, A order.
            Bitmap black_white_bitmap = (Bitmap)bmp.Clone();

            if (black_white_bitmap.PixelFormat != PixelFormat.Format32bppPArgb)
            {
                Bitmap tmp = new Bitmap(black_white_bitmap.Width, black_white_bitmap.Height, PixelFormat.Format32bppPArgb);
                Graphics g = Graphics.FromImage(tmp);
                g.DrawImage(black_white_bitmap, new Rectangle(0, 0, black_white_bitmap.Width, black_white_bitmap.Height), 0, 0, black_white_bitmap.Width, black_white_bitmap.Height, GraphicsUnit.Pixel);
                black_white_bitmap.Dispose();
                g.Dispose();
                black_white_bitmap = tmp;
            }
            BitmapData bitmapData = black_white_bitmap.LockBits(new Rectangle(0, 0, black_white_bitmap.Width, black_white_bitmap.Height), ImageLockMode.ReadOnly, black_white_bitmap.PixelFormat);
            // The new 1-bit bitmap keeps its default palette. Only pixels brighter than the
            // threshold get a set bit; the rest are never written.
            Bitmap newBmp = new Bitmap(black_white_bitmap.Width, black_white_bitmap.Height, PixelFormat.Format1bppIndexed);
            BitmapData newData = newBmp.LockBits(new Rectangle(0, 0, newBmp.Width, newBmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);
            for (int iy = 0; iy < black_white_bitmap.Height; iy++)
                for (int ix = 0; ix < black_white_bitmap.Width; ix++)
                {
                    int offset = iy * bitmapData.Stride + ix * 4;
                    // Premultiplied bytes are read as stored into an opaque colour, so
                    // half-transparent white reads near mid grey. GetBrightness is (max + min) / 2
                    // of the channels on a 0 to 1 scale. Grey 200 gives 0.78 and stays unset at
                    // the default 0.8; grey 220 gives 0.86 and is set; pure red gives 0.5.
                    Color c = Color.FromArgb(Marshal.ReadByte(bitmapData.Scan0, offset + 2), Marshal.ReadByte(bitmapData.Scan0, offset + 1), Marshal.ReadByte(bitmapData.Scan0, offset));

                    if (c.GetBrightness() > threshold)
                        SetBitPixel(ix, iy, newData, true);
                }
            newBmp.UnlockBits(newData);
            black_white_bitmap.UnlockBits(bitmapData);
            black_white_bitmap.Dispose();
            // The ref parameter is replaced with the new bitmap. The previous bmp is not disposed
            // here; the 32bpp working copy is.
            bmp = newBmp;
        }


        public static void ApplySwirl(Bitmap bmp_original, Bitmap bmp_swirled, double gammaAngle)
        {
            // The centre is the integer half of each dimension. Each output pixel takes the input
            // point at the same distance from the centre, truncated to whole pixels, but
            // gammaAngle radians further round. Because the same angle applies at every radius,
            // the result is the input turned about the centre, counterclockwise on screen for a
            // positive angle.
            int k_width = bmp_original.Width / 2;
            int k_height = bmp_original.Height / 2;

            for (int dx = 0; dx < bmp_original.Width; dx++)
            {
                for (int dy = 0; dy < bmp_original.Height; dy++)
                {

                    int lenght_from_center = (int)Math.Sqrt(Math.Pow(dx - k_width, 2) + Math.Pow(dy - k_height, 2));

                    double sine = Math.Sin(gammaAngle + Math.Atan2(dy - k_height, dx - k_width));
                    double cosine = Math.Cos(gammaAngle + Math.Atan2(dy - k_height, dx - k_width));

                    int maped_x = (int)(k_width + lenght_from_center * cosine);
                    int maped_y = (int)(k_height + lenght_from_center * sine);
                    // Source points outside the input are clamped to the nearest edge row or
                    // column, so the output's corners repeat edge pixels. bmp_swirled must be at
                    // least as large as the input.
                    if (maped_x < 0) maped_x = 0;
                    if (maped_x >= bmp_original.Width) maped_x = bmp_original.Width - 1;
                    if (maped_y < 0) maped_y = 0;
                    if (maped_y >= bmp_original.Height) maped_y = bmp_original.Height - 1;

                    bmp_swirled.SetPixel(dx, dy, bmp_original.GetPixel(maped_x, maped_y));
                }
            }

        }


        /// <summary>
        /// Поворот изображения на заданный угол вокруг центра.
        /// Размер нового изображения рассчитывается по повернутым углам исходного, свободное поле закрашивается белым.
        /// </summary>
        /// <param name="bmp_original"></param>
        /// <param name="bmp_rotated"></param>
        /// <param name="gammaAngle"></param>
        public static void RotateBitmap(Bitmap bmp_original, ref Bitmap bmp_rotated, double gammaAngle)
        {
            int k_width = bmp_original.Width / 2;
            int k_height = bmp_original.Height / 2;

            // The top-left, top-right and bottom-left corners are turned about the integer centre
            // by adding gammaAngle to their polar angle. With y pointing down, a positive angle
            // turns the image clockwise on screen. Distances and coordinates are truncated to
            // whole pixels.
            int lenght_from_center = (int)Math.Sqrt(Math.Pow(0 - k_width, 2) + Math.Pow(0 - k_height, 2));

            double sine = Math.Sin(gammaAngle + Math.Atan2(0 - k_height, 0 - k_width));
            double cosine = Math.Cos(gammaAngle + Math.Atan2(0 - k_height, 0 - k_width));

            int p0x = (int)(k_width + lenght_from_center * cosine);
            int p0y = (int)(k_height + lenght_from_center * sine);

            lenght_from_center = (int)Math.Sqrt(Math.Pow(bmp_original.Width - k_width, 2) + Math.Pow(0 - k_height, 2));

            sine = Math.Sin(gammaAngle + Math.Atan2(0 - k_height, bmp_original.Width - k_width));
            cosine = Math.Cos(gammaAngle + Math.Atan2(0 - k_height, bmp_original.Width - k_width));

            int p1x = (int)(k_width + lenght_from_center * cosine);
            int p1y = (int)(k_height + lenght_from_center * sine);

            
            lenght_from_center = (int)Math.Sqrt(Math.Pow(0 - k_width, 2) + Math.Pow(bmp_original.Height - k_height, 2));

            sine = Math.Sin(gammaAngle + Math.Atan2(bmp_original.Height - k_height, 0 - k_width));
            cosine = Math.Cos(gammaAngle + Math.Atan2(bmp_original.Height - k_height, 0 - k_width));

            int p2x = (int)(k_width + lenght_from_center * cosine);
            int p2y = (int)(k_height + lenght_from_center * sine);


            /* треугольная карта точечного алгоритма */
            Point[] ppArray = new Point[] { 
                    new Point(p0x, p0y),                // 0
                    new Point(p1x, p1y),                // 1
                    new Point(p2x, p2y)};               // 2
            // The fourth corner completes the parallelogram from the other three, and the output
            // size is the spread of all four. At angle 0, a 100 x 50 image gives corners (0,0),
            // (99,0), (0,49) and (99,49), so truncation yields a 99 x 49 result.
            int p3x = p2x + (p1x - p0x);
            int p3y = p2y + (p1y - p0y);

            /* создаем карту изображения */
            bmp_rotated = new Bitmap(
                Math.Abs(Math.Max(Math.Max(p0x, p1x), Math.Max(p2x, p3x)) - Math.Min(Math.Min(p0x, p1x), Math.Min(p2x, p3x))),
                Math.Abs(Math.Max(Math.Max(p0y, p1y), Math.Max(p2y, p3y)) - Math.Min(Math.Min(p0y, p1y), Math.Min(p2y, p3y))),
                PixelFormat.Format32bppArgb);

            // The three points are shifted by the smallest corner coordinates so the turned shape
            // starts at 0,0 in the new bitmap. The bitmap bmp_rotated referred to before is not
            // disposed.
            ppArray[0].Offset(-Math.Min(Math.Min(p0x, p1x), Math.Min(p2x, p3x)), -Math.Min(Math.Min(p0y, p1y), Math.Min(p2y, p3y)));
            ppArray[1].Offset(-Math.Min(Math.Min(p0x, p1x), Math.Min(p2x, p3x)), -Math.Min(Math.Min(p0y, p1y), Math.Min(p2y, p3y)));
            ppArray[2].Offset(-Math.Min(Math.Min(p0x, p1x), Math.Min(p2x, p3x)), -Math.Min(Math.Min(p0y, p1y), Math.Min(p2y, p3y)));

            //закрашиваем картинку белым цветом
            using (Graphics graph = Graphics.FromImage(bmp_rotated))
            {
                graph.Clear(Color.White);
                // DrawImage with three points maps the source's top-left, top-right and
                // bottom-left corners onto them and fills the parallelogram. The white fill stays
                // visible in the corners the turned image leaves uncovered.
                graph.DrawImage(bmp_original, ppArray);
            }

        }


        /// <summary>
        /// Перекос изображения
        /// </summary>
        /// <param name="bmp"></param>
        public static void DeskewBitmap(ref Bitmap bmp)
        {

            // Columns are scanned left to right, each from the top down. The first ink pixel of
            // the leftmost inked column sets min_width and min_width_height. The leftmost pixel of
            // the topmost inked row sets min_height and min_height_width. Ink means any pixel that
            // is not exactly opaque white.
            int max_width = 0;
            int max_height = 0;
            int min_width = 9999;
            int min_width_height = 0;
            int min_height = 9999;
            int min_height_width = 0;

            for (int dx = 0; dx < bmp.Width; dx++)
                for (int dy = 0; dy < bmp.Height; dy++)
                {
                    if (bmp.GetPixel(dx, dy) != Color.FromArgb(255, 255, 255, 255))
                    {
                        if (dx > max_width)
                        {
                            max_width = dx;
                        }
                        if (dx < min_width)
                        {
                            min_width = dx;
                            min_width_height = dy;
                        }
                        if (dy > max_height)
                        {
                            max_height = dy;
                        }
                        if (dy < min_height)
                        {
                            min_height = dy;
                            min_height_width = dx;
                        }
                    }
                }


            // This is the slope between the leftmost ink point and the topmost ink point. With no
            // ink at all, or with both points in one column (the same pixel, say), there is no
            // slope and the image is left as it is.
            if (min_width > max_width || min_height_width == min_width)
                return;
            // Slope from the leftmost point to the topmost one. Leftmost (10, 110) and topmost
            // (210, 100) give (110 - 100) / (210 - 10) = 0.05, about 0.05 radians, which
            // RotateBitmap turns clockwise on screen.
            double angle = (double)(min_width_height - min_height) / (double)(min_height_width - min_width);
            double angle_radian = Math.Atan(angle);

            Bitmap twisted_Image = null;
            RotateBitmap(bmp, ref twisted_Image, angle_radian);



            // bmp now refers to a new white-padded bitmap sized to the rotated corners. The bitmap
            // it referred to before is not disposed here.
            bmp = twisted_Image;

        }



        /// <summary>
        /// выравнивание по заполнителю
        /// </summary>
        /// <param name="bmp"></param>
        public static void DeskewInto(Bitmap bmp_original, ref Bitmap bmp_twisted)
        {
            // The angle is measured over the whole of bmp_original and applied, negated, to
            // bmp_twisted, so the two need not be the same bitmap; bmp_original must not already
            // be locked. An angle of 0 still produces a redrawn copy, and the previous bmp_twisted
            // is not disposed.
            double angle = ComputeOrientationAngle(bmp_original, new Rectangle(0, 0, bmp_original.Width, bmp_original.Height));

            Bitmap twisted_Image = null;
            RotateBitmap(bmp_twisted, ref twisted_Image, -angle);

            bmp_twisted = twisted_Image;
            
        }

        /// <summary>
        /// Перекос изображения
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static double EstimateSkewAngle(Bitmap bmp)
        {
            // Besides the leftmost and topmost ink points tracked as in DeskewBitmap, this keeps
            // the rightmost point, the top of the rightmost inked column. Ink here means pure
            // black in a 24-bit view, not any non-white pixel.
            int max_width = 0;
            int max_width_height = 0;
            int max_height = 0;
            int min_width = 9999;
            int min_width_height = 0;
            int min_height = 9999;
            int min_height_width = 0;

            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);

            // Lock the bitmap's bits.  
            BitmapData imgData =
                bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            // Get the address of the first line.
            IntPtr ptr = imgData.Scan0;

            // Declare an array to hold the bytes of the bitmap. Each row takes Stride bytes, which
            // pads the 3 bytes a pixel up to a multiple of four.
            int bytes = imgData.Stride * imgData.Height;
            byte[] rgbValues = new byte[bytes];

            // Copy the RGB values into the array.
            Marshal.Copy(ptr, rgbValues, 0, bytes);

            for (int dx = 0; dx < bmp.Width; dx++)
            {
                for (int dy = 0; dy < bmp.Height; dy++)
                {

                    // The 24-bit lock gives three bytes per pixel in B, G, R order, so a pixel is
                    // at dy * Stride + dx * 3, and it counts only if all three bytes are 0.
                    if (rgbValues[dy * imgData.Stride + dx * 3 + 0] == 0 &&
                        rgbValues[dy * imgData.Stride + dx * 3 + 1] == 0 &&
                        rgbValues[dy * imgData.Stride + dx * 3 + 2] == 0)
                    {
                        if (dx > max_width)
                        {
                            max_width = dx;
                            max_width_height = dy;
                        }
                        if (dx < min_width)
                        {
                            min_width = dx;
                            min_width_height = dy;
                        }
                        if (dy > max_height)
                        {
                            max_height = dy;
                        }
                        if (dy < min_height)
                        {
                            min_height = dy;
                            min_height_width = dx;
                        }
                    }
                }
            }

            bmp.UnlockBits(imgData);


            // If the leftmost and topmost ink points share a row or column, no skew is assumed and
            // 0 is returned, as it is with no ink at all.
            if (min_width_height == min_height || min_height_width == min_width || min_width > max_width) return 0;

            // This is the slope from the topmost point to the rightmost one; the next line is the
            // slope from the leftmost point to the topmost. The smaller signed value is kept and
            // converted to radians. Leftmost (10, 110), topmost (210, 100) and rightmost (410,
            // 300) give slopes 1.0 and 0.05, so about 0.05 is returned.
            double angle = (double)(max_width_height - min_height) / (double)(max_width - min_height_width);

            double first = (double)(min_width_height - min_height) / (double)(min_height_width - min_width);

            //берем минимальный угол
            double angle_m = 0;
            if (angle < first)
            {

                angle_m = Math.Atan(angle);
            }
            else
            {
                angle_m = Math.Atan(first);
            }

            return angle_m;

        }



        /// <summary>
        /// Fits the main direction of the black pixels in region using second moments: the angle
        /// theta satisfies tan 2·theta = 2·Sxy / (Sxx − Syy) over central sums, and the result is
        /// returned negated.
        /// </summary>
        public static double ComputeOrientationAngle(Bitmap bmp, Rectangle region)
        {
            // Lock the bitmap's bits.  
            BitmapData imgData = bmp.LockBits(region, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            // Get the address of the first line.
            IntPtr ptr = imgData.Scan0;

            // Declare an array to hold the bytes of the bitmap. Each row takes Stride bytes.
            int bytes = imgData.Stride * region.Height;
            byte[] rgbValues = new byte[bytes];

            // Copy the RGB values into the array.
            Marshal.Copy(ptr, rgbValues, 0, bytes);

            long sum_x2 = 0;
            long sum_y2 = 0;
            long sum_xy = 0;
            long n = 0;
            double sum_x = 0;
            double sum_y = 0;

            for (int dx = 0; dx < region.Width; dx++)
            {
                for (int dy = 0; dy < region.Height; dy++)
                {

                    if (rgbValues[dy * imgData.Stride + dx * 3 + 0] == 0 &&
                        rgbValues[dy * imgData.Stride + dx * 3 + 1] == 0 &&
                        rgbValues[dy * imgData.Stride + dx * 3 + 2] == 0)
                    {
                        sum_x2 += dx * dx;
                        sum_y2 += dy * dy;
                        sum_xy += dx * dy;
                        n++;
                        sum_x += dx;
                        sum_y += dy;
                    }
                }
            }

            // Unlock the bits.
            bmp.UnlockBits(imgData);

            if (n == 0)
                return 0;

            sum_x /= n;
            sum_y /= n;

            // Raw sums become central sums by subtracting n times the product of the means, with
            // each mean first truncated to a whole number. For points (0,0), (2,1) and (4,2): the
            // sums are 20, 5 and 10, the means are 2 and 1, and the central sums are 8, 2 and 4.
            sum_x2 -= n * (long)sum_x * (long)sum_x;
            sum_y2 -= n * (long)sum_y * (long)sum_y;
            sum_xy -= n * (long)sum_x * (long)sum_y;

            double tanDoubleAngle = (double)2 * sum_xy / (sum_x2 - sum_y2);
            // Continuing the example, tan 2·theta = 8 / 6, so theta = 0.4636, the arctangent of
            // the slope 0.5, and -0.4636 is returned. Because Math.Atan stays below π/2 in size,
            // theta stays within ±π/4.
            double angle = Math.Atan(tanDoubleAngle) / 2;
            // Angles under 0.04 radians either way, about 2.3 degrees, are treated as no skew.
            if (Math.Abs(angle) < 0.04f)
                return 0;

            return -angle;

        }



        /// <summary>
        /// Перевод изображения в монохромный формат средствами GDI
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static Bitmap ConvertViaGdiMonochrome(Bitmap bmp)
        {
            int width = bmp.Width;
            int height = bmp.Height;
            // GetHbitmap makes a GDI copy of bmp that must be freed with DeleteObject, which is
            // done below.
            IntPtr sourceHBitmap = bmp.GetHbitmap();

            // craft my own DIB
            BITMAPINFO bi = new BITMAPINFO();
            // 40 is the size of the header fields up to biClrImportant. A positive height makes a
            // bottom-up DIB, and 1 bit per pixel with two colour entries gives a black (index 0)
            // and white (index 1) table.
            bi.biSize = 40;
            bi.biWidth = width;
            bi.biHeight = height;
            bi.biPlanes = 1;
            bi.biBitCount = 1;
            bi.biCompression = BI_RGB;
            // The width is rounded up to a multiple of 8 by clearing its low three bits,
            // multiplied by the height and divided by 8. A 10 x 4 image gives 16 * 4 / 8 = 8
            // bytes.
            bi.biSizeImage = (uint)((((width + 7) & 0xFFFFFFF8L) * height) / 8);
            bi.biClrUsed = 2;
            bi.biClrImportant = 2;

            // these members are important!!!
            bi.red0 = 0; bi.green0 = 0; bi.blue0 = 0; bi.reserved0 = 0;
            bi.red1 = 0xff; bi.green1 = 0xff; bi.blue1 = 0xff; bi.reserved1 = 0xFF;

            IntPtr section;
            // With DIB_RGB_COLORS the two colour entries are read as literal RGB values rather
            // than palette indexes.
            IntPtr monoHBitmap = CreateDIBSection(IntPtr.Zero, ref bi, DIB_RGB_COLORS, out section, IntPtr.Zero, 0);

            IntPtr hdc = GetDC(IntPtr.Zero);
            IntPtr fromDC = CreateCompatibleDC(hdc); // DC for source bitmap
            SelectObject(fromDC, sourceHBitmap);
            IntPtr toDC = CreateCompatibleDC(hdc); // DC for destination bitmap
            SelectObject(toDC, monoHBitmap);
            // Both bitmaps are selected into memory contexts compatible with the screen. BitBlt
            // with SRCCOPY then copies the colour image into the 1-bit section, where GDI maps
            // each pixel onto the two-entry colour table.
            BitBlt(toDC, 0, 0, width, height, fromDC, 0, 0, SRCCOPY);

            // Image.FromHbitmap copies the pixels into a new GDI+ bitmap, which is why the GDI
            // handles can be freed right after.
            Bitmap returned_bitmap = Image.FromHbitmap(monoHBitmap);

            // remove used objects
            DeleteDC(fromDC);
            DeleteDC(toDC);
            ReleaseDC(IntPtr.Zero, hdc);
            // Both memory contexts are already deleted at this point, so neither bitmap is still
            // selected into a context; GDI does not delete a bitmap that is.
            DeleteObject(sourceHBitmap);
            DeleteObject(monoHBitmap);

            // The 1-bit result is redrawn onto a new 32-bit ARGB bitmap. Unlike an indexed bitmap,
            // it can serve as a Graphics target, and it matches the format the other filters lock.
            // The caller owns it, and bmp is left unchanged.
            Bitmap newbmp = new Bitmap(returned_bitmap.Width, returned_bitmap.Height, PixelFormat.Format32bppArgb);

            Graphics gfx = Graphics.FromImage(newbmp);
            gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            gfx.DrawImage(returned_bitmap, new Point(0, 0));
            gfx.Dispose();
            returned_bitmap.Dispose();

            return newbmp;
        }

        /// <summary>
        /// SRCCOPY is the GDI raster operation that copies source pixels unchanged.
        /// </summary>
        static int SRCCOPY = 0xCC0020;
        static uint BI_RGB = 0;//BMPCompression : uncompressed
        static uint DIB_RGB_COLORS = 0; // color table in RGBs
        /// <summary>
        /// Lays out the 40-byte header followed by two colour entries, each in blue, green, red,
        /// reserved order, as CreateDIBSection reads a BITMAPINFO. The fields stay in declaration
        /// order because C# structs default to sequential layout.
        /// </summary>
        public struct BITMAPINFO
        {
            public uint biSize;       //DWORD      
            public int biWidth;       //LONG       
            public int biHeight;      //LONG        
            public short biPlanes;      //WORD       
            public short biBitCount;    //WORD       
            public uint biCompression;//DWORD      
            public uint biSizeImage;  //DWORD      
            public int biXPelsPerMeter; //LONG       
            public int biYPelsPerMeter; //LONG       
            public uint biClrUsed;    //DWORD      
            public uint biClrImportant; //DWORD 

            public byte blue0, green0, red0, reserved0;
            public byte blue1, green1, red1, reserved1;
        }

    }
}

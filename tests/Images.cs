using System;
using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

namespace Convolution.Tests
{
    /// <summary>
    /// Test pictures and comparisons.
    /// </summary>
    internal static class Images
    {
        public static readonly int[,] Gaussian = { { 1, 2, 1 }, { 2, 4, 2 }, { 1, 2, 1 } };
        /// <summary>
        /// 5 wide and 3 high: the kernel is indexed [x, y].
        /// </summary>
        public static readonly int[,] Wide = { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 }, { 1, 2, 3 }, { 4, 5, 6 } };
        /// <summary>
        /// 4 wide and 2 high: its left and top side take the extra pixel.
        /// </summary>
        public static readonly int[,] EvenSized = { { 1, 2 }, { 3, 4 }, { 5, 6 }, { 7, 8 } };
        public static readonly int[,] OneHigh = { { 1 }, { 2 }, { 1 } };

        /// <summary>
        /// A 24-bit picture of seeded random pixels.
        /// </summary>
        public static Bitmap Random(int width, int height, int seed = 1)
        {
            Random random = new Random(seed);
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
            return bitmap;
        }

        public static void AssertSame(Bitmap expected, Bitmap actual)
        {
            Assert.Equal(expected.Size, actual.Size);
            int differing = 0;
            for (int y = 0; y < expected.Height; y++)
                for (int x = 0; x < expected.Width; x++)
                    if (expected.GetPixel(x, y).ToArgb() != actual.GetPixel(x, y).ToArgb())
                        differing++;
            Assert.Equal(0, differing);
        }
    }
}

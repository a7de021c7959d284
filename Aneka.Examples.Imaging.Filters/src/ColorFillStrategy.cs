/*
 * Paints the border strips of an image with one fixed color, either through Bitmap.SetPixel or by
 * writing packed ARGB integers straight into a row-major pixel array. The Bitmap overloads use the
 * Color value and the array overloads use its ToArgb form, and FillColor keeps the two in step. In
 * the Bitmap overloads borderX and borderY are strip widths on the left and top sides but the
 * first column or row on the right and bottom sides. The five-argument corner overloads also bound
 * their strips to a regionWidth by regionHeight rectangle anchored at that corner, and
 * ZeroFillStrategy fixes the color to black.
 */
using System;
using System.Drawing;

namespace Aneka.Examples.Imaging.Filters
{
    public class ColorFillStrategy : IFillStrategy
    {
        /// <summary>
        /// Packed ARGB form of color, written as is into raw pixel arrays; every path that sets
        /// color also sets this.
        /// </summary>
        protected int argb;
        protected Color color;

        /// <summary>
        /// Virtual so a subclass can refuse changes, as ZeroFillStrategy does by throwing from its
        /// setter.
        /// </summary>
        public virtual Color FillColor
        {
            get { return color; }
            set { color = value; argb = value.ToArgb(); }
        }

        public ColorFillStrategy(Color fillColor)
        {
            // The fields are set directly rather than through the virtual FillColor, so a subclass
            // whose setter throws can still use this constructor.
            color = fillColor;
            argb = fillColor.ToArgb();
        }

        public void FillTopLeftBorder(Bitmap source, int borderX, int borderY)
        {
            // Passing the full image size as the region makes both strips run to the far edges of
            // the bitmap.
            FillTopLeftBorder(source, borderX, borderY, source.Width, source.Height);
        }

        /// <summary>
        /// Draws an L: columns 0 to borderX-1 down to the region height, then the top rows out to
        /// the region width starting at borderX so the corner is painted once. For a 100x80 image,
        /// borderX 3, borderY 2 and a 50x40 region: columns 0-2 over rows 0-39, then columns 3-49
        /// over rows 0-1.
        /// </summary>
        public void FillTopLeftBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            // A region larger than the bitmap is clamped to the bitmap size so SetPixel stays in
            // range.
            int mxx = regionWidth > source.Width ? source.Width : regionWidth;
            int myy = regionHeight > source.Height ? source.Height : regionHeight;
            for (int x = 0; x < borderX; x++)
            {
                for (int y = 0; y < myy; y++)
                    source.SetPixel(x, y, color);
            }
            for (int x = borderX; x < mxx; x++)
            {
                for (int y = 0; y < borderY; y++)
                    source.SetPixel(x, y, color);
            }
        }

        public void FillTopBorder(Bitmap source, int borderY)
        {
            for (int width = source.Width, x = 0; x < width; x++)
            {
                for (int y = 0; y < borderY; y++)
                    source.SetPixel(x, y, color);
            }
        }

        public void FillTopRightBorder(Bitmap source, int borderX, int borderY)
        {
            FillTopRightBorder(source, borderX, borderY, source.Width, source.Height);
        }

        /// <summary>
        /// The region is anchored at the right edge, so its first column is Width - regionWidth, or
        /// 0 when the region is wider than the image; borderX is the first column of the right
        /// strip, not its width. For a 100-wide image, a 40x30 region, borderX 97 and borderY 2:
        /// rows 0-1 over columns 60-99, then columns 97-99 over rows 2-29.
        /// </summary>
        public void FillTopRightBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            int mx = source.Width;
            int mxx = regionWidth > source.Width ? 0 : source.Width - regionWidth;
            int myy = regionHeight > source.Height ? source.Height : regionHeight;
            for (int x = mxx; x < mx; x++)
            {
                for (int y = 0; y < borderY; y++)
                    source.SetPixel(x, y, color);
            }
            for (int x = borderX; x < mx; x++)
            {
                for (int y = borderY; y < myy; y++)
                    source.SetPixel(x, y, color);
            }
        }

        /// <summary>
        /// borderX is the strip width here: columns 0 to borderX-1 over the full height.
        /// </summary>
        public void FillLeftBorder(Bitmap source, int borderX)
        {
            int my = source.Height;
            for (int x = 0; x < borderX; x++)
            {
                for (int y = 0; y < my; y++)
                    source.SetPixel(x, y, color);
            }
        }

        /// <summary>
        /// borderX is the first column filled, so a right strip of width w needs Width - w.
        /// </summary>
        public void FillRightBorder(Bitmap source, int borderX)
        {
            int my = source.Height;
            for (int width = source.Width, x = borderX; x < width; x++)
            {
                for (int y = 0; y < my; y++)
                    source.SetPixel(x, y, color);
            }
        }

        public void FillBottomLeftBorder(Bitmap source, int borderX, int borderY)
        {
            FillBottomLeftBorder(source, borderX, borderY, source.Width, source.Height);
        }

        /// <summary>
        /// Anchored at the bottom-left: borderY is the first row of the bottom strip, and the left
        /// strip runs from Height - regionHeight down to the row above it. For an 80-high image, a
        /// 40x30 region, borderX 3 and borderY 78: rows 78-79 over columns 0-39, then columns 0-2
        /// over rows 50-77.
        /// </summary>
        public void FillBottomLeftBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            int mxx = regionWidth > source.Width ? source.Width : regionWidth;
            int my = source.Height;
            int myy = regionHeight > source.Height ? 0 : source.Height - regionHeight;
            for (int x = 0; x < mxx; x++)
            {
                for (int y = borderY; y < my; y++)
                    source.SetPixel(x, y, color);
            }
            for (int x = 0; x < borderX; x++)
            {
                for (int y = myy; y < borderY; y++)
                    source.SetPixel(x, y, color);
            }
        }

        /// <summary>
        /// borderY is the first row filled; every row from it to the last is painted.
        /// </summary>
        public void FillBottomBorder(Bitmap source, int borderY)
        {
            int my = source.Height;
            for (int width = source.Width, x = 0; x < width; x++)
            {
                for (int y = borderY; y < my; y++)
                    source.SetPixel(x, y, color);
            }
        }

        public void FillBottomRightBorder(Bitmap source, int borderX, int borderY)
        {
            FillBottomRightBorder(source, borderX, borderY, source.Width, source.Height);
        }

        /// <summary>
        /// The bottom strip covers the region's last columns from row borderY down, and columns
        /// from borderX cover rows from Height - regionHeight to borderY-1, so the corner is
        /// painted once.
        /// </summary>
        public void FillBottomRightBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            int mx = source.Width;
            int mxx = regionWidth > source.Width ? 0 : source.Width - regionWidth;
            int my = source.Height;
            int myy = regionHeight > source.Height ? 0 : source.Height - regionHeight;
            for (int x = mxx; x < mx; x++)
            {
                for (int y = borderY; y < my; y++)
                    source.SetPixel(x, y, color);
            }
            for (int x = borderX; x < mx; x++)
            {
                for (int y = myy; y < borderY; y++)
                    source.SetPixel(x, y, color);
            }
        }

        /// <summary>
        /// In the array overloads stride is the number of ints per row and the row count is Length
        /// / stride; there is no region argument, so strips span the whole array. The top rows are
        /// one contiguous span of borderY*stride entries, and the left strip then covers columns 0
        /// to borderX-1 only from row borderY down.
        /// </summary>
        public void FillTopLeftBorder(int[] rawPixelData, int stride, int borderX, int borderY)
        {
            int indY = borderY * stride;
            int length = rawPixelData.Length / stride;
            // For black the span is zeroed with Array.Clear instead of written entry by entry; the
            // column loops always write argb.
            if (color == Color.Black)
                Array.Clear(rawPixelData, 0, indY);
            else
            {
                for (int x = 0; x < indY; x++)
                    rawPixelData[x] = argb;
            }
            for (int x = 0; x < borderX; x++)
            {
                // Entry y*stride + x is column x of row y.
                for (int y = borderY; y < length; y++)
                    rawPixelData[y * stride + x] = argb;
            }
        }

        public void FillTopBorder(int[] rawPixelData, int stride, int borderY)
        {
            int ind = borderY * stride;
            if (color == Color.Black)
                Array.Clear(rawPixelData, 0, ind);
            else
            {
                for (int x = 0; x < ind; x++)
                    rawPixelData[x] = argb;
            }
        }

        public void FillTopRightBorder(int[] rawPixelData, int stride, int borderX, int borderY)
        {
            int indY = borderY * stride;
            int length = rawPixelData.Length / stride;
            if (color == Color.Black)
                Array.Clear(rawPixelData, 0, indY);
            else
            {
                for (int x = 0; x < indY; x++)
                    rawPixelData[x] = argb;
            }
            // Right strip: columns borderX to stride-1, from row borderY to the last row.
            for (int x = borderX; x < stride; x++)
            {
                for (int y = borderY; y < length; y++)
                    rawPixelData[y * stride + x] = argb;
            }
        }

        public void FillLeftBorder(int[] rawPixelData, int stride, int borderX)
        {
            int length = rawPixelData.Length / stride;
            for (int x = 0; x < borderX; x++)
            {
                for (int y = 0; y < length; y++)
                    rawPixelData[y * stride + x] = argb;
            }
        }

        public void FillRightBorder(int[] rawPixelData, int stride, int borderX)
        {
            int length = rawPixelData.Length / stride;
            for (int x = borderX; x < stride; x++)
            {
                for (int y = 0; y < length; y++)
                    rawPixelData[y * stride + x] = argb;
            }
        }

        /// <summary>
        /// The left strip covers rows 0 to borderY-1 only, because every entry from row borderY to
        /// the end is then filled as one span.
        /// </summary>
        public void FillBottomLeftBorder(int[] rawPixelData, int stride, int borderX, int borderY)
        {
            for (int x = 0; x < borderX; x++)
            {
                for (int y = 0; y < borderY; y++)
                    rawPixelData[y * stride + x] = argb;
            }
            int ind = borderY * stride;
            int length = rawPixelData.Length - ind;
            if (color == Color.Black)
                Array.Clear(rawPixelData, ind, length);
            else
            {
                for (int x = ind; x < rawPixelData.Length; x++)
                    rawPixelData[x] = argb;
            }
        }

        public void FillBottomBorder(int[] rawPixelData, int stride, int borderY)
        {
            int ind = borderY * stride;
            int length = rawPixelData.Length - ind;
            if (color == Color.Black)
                Array.Clear(rawPixelData, ind, length);
            else
            {
                for (int x = ind; x < rawPixelData.Length; x++)
                    rawPixelData[x] = argb;
            }
        }

        public void FillBottomRightBorder(int[] rawPixelData, int stride, int borderX, int borderY)
        {
            int ind = borderY * stride;
            int length = rawPixelData.Length - ind;
            if (color == Color.Black)
                Array.Clear(rawPixelData, ind, length);
            else
            {
                for (int x = ind; x < rawPixelData.Length; x++)
                    rawPixelData[x] = argb;
            }
            // After the bottom span, columns borderX to stride-1 are filled for the rows above it.
            for (int x = borderX; x < stride; x++)
            {
                for (int y = 0; y < borderY; y++)
                    rawPixelData[y * stride + x] = argb;
            }
        }
    }

    /// <summary>
    /// Black fill whose color cannot be changed; reading FillColor still returns black.
    /// </summary>
    public class ZeroFillStrategy : ColorFillStrategy
    {
        public ZeroFillStrategy()
            : base(Color.Black) { }

        public override Color FillColor
        {
            get { return base.FillColor; }
            set { throw new InvalidOperationException("Cannot change fill color for ZeroFillStrategy instances"); }
        }
    }
}

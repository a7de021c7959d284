using System.Drawing;
using System.Drawing.Imaging;

namespace Aneka.Examples.Imaging
{
    /// <summary>
    ///     A class used to slice a bitmap into equal slices.
    /// </summary>
    public class ImageSlicer
    {
        /// <summary>
        ///     A method used to slice a bitmap into chunks based on the given size
        /// </summary>
        /// <param name="source">The source bitmap</param>
        /// <param name="slice">The size to be used in slicing</param>
        /// <returns>An array of bitmap slices</returns>
        public virtual Bitmap[] Slice(Bitmap source, Size slice)
        {
            // Slices are stored row by row; index = row * slicesPerRow + column, where a partial
            // last column or row counts as one more slot.
            int wSlices = source.Width/slice.Width;
            int rWSlices = source.Width%slice.Width;

            int hSlices = source.Height/slice.Height;
            int rHSlices = source.Height%slice.Height;

            // Example: a 250x130 source cut in 100x100 gives 2 full columns plus a 50-pixel
            // remainder and 1 full row plus a 30-pixel remainder, so count = 3 * 2 = 6.
            int count = (wSlices + ((rWSlices > 0) ? 1 : 0))*(hSlices + ((rHSlices > 0) ? 1 : 0));

            Bitmap[] slices = new Bitmap[count];
            Rectangle rect = new Rectangle();

            int slicesPerRow = wSlices + ((rWSlices > 0) ? 1 : 0);

            // Full slices first; the partial right column, partial bottom row and bottom-right
            // corner are filled afterwards into the slots this loop leaves empty.
            for (int h = 0; h < hSlices; h++)
                for (int w = 0; w < wSlices; w++)
                {
                    rect.X = (w)*slice.Width;
                    rect.Y = (h)*slice.Height;
                    rect.Width = slice.Width;
                    rect.Height = slice.Height;

                    //copying the slice into a bitmap of its own
                    Bitmap sliceBitmap = source.Clone(rect, source.PixelFormat);

                    // saving the slice on the array
                    slices[h*slicesPerRow + w] = sliceBitmap;
                }

            //taking care of the leftovers
            if (rWSlices > 0)
            {
                for (int h = 0; h < hSlices; h++)
                {
                    rect.X = (wSlices)*slice.Width;
                    rect.Y = (h)*slice.Height;
                    rect.Width = rWSlices;
                    rect.Height = slice.Height;

                    //copying the slice, only rWSlices columns wide
                    Bitmap sliceBitmap = source.Clone(rect, source.PixelFormat);

                    // saving the slice on the array
                    slices[h*slicesPerRow + wSlices] = sliceBitmap;
                }
            }

            if (rHSlices > 0)
            {
                for (int w = 0; w < wSlices; w++)
                {
                    rect.X = (w)*slice.Width;
                    rect.Y = (hSlices)*slice.Height;
                    rect.Width = slice.Width;
                    rect.Height = rHSlices;

                    //copying the slice, only rHSlices rows high
                    Bitmap sliceBitmap = source.Clone(rect, source.PixelFormat);

                    // saving the slice on the array
                    slices[hSlices*slicesPerRow + w] = sliceBitmap;
                }

                if (rWSlices > 0)
                {
                    rect.X = (wSlices)*slice.Width;
                    rect.Y = (hSlices)*slice.Height;
                    rect.Width = rWSlices;
                    rect.Height = rHSlices;

                    //copying the slice, rWSlices by rHSlices
                    // The corner slot is always the last array entry because it is the
                    // bottom-right cell of the row-major grid.
                    Bitmap sliceBitmap = source.Clone(rect, source.PixelFormat);

                    // saving the slice on the array
                    slices[count - 1] = sliceBitmap;
                }
            }
            return slices;
        }

        /// <summary>
        ///     A method used to slice a bitmap into chunks based on the given size
        /// </summary>
        /// <param name="source">The source bitmap</param>
        /// <param name="sliceDimension">The size to be used in slicing</param>
        /// <returns>An array of bitmap slices</returns>
        public virtual Bitmap[] Slice(Bitmap source, int sliceDimension)
        {
            // Square slices: a single dimension is used for both width and height.
            return Slice(source, new Size(sliceDimension, sliceDimension));
        }
    }
}

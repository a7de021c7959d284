using System.Drawing;

namespace Aneka.Examples.Imaging.Filters
{
	/// <summary>
	/// This filling strategy use "stretching" technique to complete the padding
	/// </summary>

	public class StretchFillStrategy : IFillStrategy
	{
        #region IFillStrategy Members

        /// <summary>
        /// stretch the closest pixel at the left and the top
        /// of the original image to the fill
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        /// <param name="borderY">count of pixels to add vertically at the top of image</param>
        public void FillTopLeftBorder(Bitmap source, int borderX, int borderY)
        {
            FillTopLeftBorder(source, borderX, borderY, source.Width, source.Height);
        }

        /// <summary>
        /// Fills the top-left padding using edge pixels of the inner region, which begins at
        /// (borderX, borderY).
        /// </summary>
        public void FillTopLeftBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            // The region sizes are clamped to the bitmap, so an oversized region never reads or
            // writes beyond its edge.
            int horizontalLimit = regionWidth > source.Width ? source.Width : regionWidth;
            int verticalLimit = regionHeight > source.Height ? source.Height : regionHeight;
            int i = 0, j = 0;
            // The corner block takes the single pixel at the inner top-left corner.
            Color c = source.GetPixel(borderX, borderY);
            for (i = 0; i < borderX; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }
            // Each column above the inner region copies its first inner pixel, found in row
            // borderY.
            for (i = borderX; i < horizontalLimit; i++)
            {
                c = source.GetPixel(i, borderY);
                for (j = 0; j < borderY; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }
            // Each row left of the inner region copies its first inner pixel, found in column
            // borderX.
            for (j = borderY; j < verticalLimit; j++)
            {
                c = source.GetPixel(borderX, j);
                for (i = 0; i < borderX; i++)
                {
                    source.SetPixel(i, j, c);
                }
            }

        }

        /// <summary>
        /// stretch the closest pixel at the top of the original image to the fill
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderY">count of pixels to add vertically at the top of image</param>
        public void FillTopBorder(Bitmap source, int borderY)
        {
            int width = source.Width;
            for (int i = 0; i < width; i++)
            {
                Color c = source.GetPixel(i, borderY);
                for (int j = 0; j < borderY; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        /// stretch the closest pixel at the top and the right of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a size
        /// that equals original image plus X and plus Y borders
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        /// <param name="borderY">count of pixels to add vertically at the top of image</param>
        public void FillTopRightBorder(Bitmap source, int borderX, int borderY)
        {
            FillTopRightBorder(source, borderX, borderY, source.Width, source.Height);
        }

        /// <summary>
        /// Here borderX is the first padding column on the right, so the last inner column is
        /// borderX - 1.
        /// </summary>
        public void FillTopRightBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            int i = 0, j = 0;
            // rWidthLimit is the column where the strip above the inner region starts: width 10
            // with region 6 starts at 4, and a region wider than the bitmap starts at 0.
            int width = source.Width, rWidthLimit = regionWidth > source.Width ? 0 : source.Width - regionWidth;
            int rHeightLimit = regionHeight > source.Height ? source.Height : regionHeight;
            // The top-right corner block takes the inner pixel at (borderX - 1, borderY).
            Color c = source.GetPixel(borderX - 1, borderY);
            for (i = borderX; i < width; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }
            for (i = rWidthLimit; i < borderX; i++)
            {
                c = source.GetPixel(i, borderY); ;
                for (j = 0; j < borderY; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }

            // The right padding rows are filled down to the region height, clamped to the bitmap
            // height.
            for (j = borderY; j < rHeightLimit; j++)
            {
                c = source.GetPixel(borderX - 1, j);
                for (i = borderX; i < width; i++)
                {
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        /// stretch the closest pixel at the left of the original image to the fill
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        public void FillLeftBorder(Bitmap source, int borderX)
        {
            int height = source.Height;
            for (int i = 0; i < height; i++)
            {
                Color c = source.GetPixel(borderX, i);
                for (int j = 0; j < borderX; j++)
                {
                    source.SetPixel(j, i, c);
                }
            }
        }

        /// <summary>
        ///  stretch the closest pixel at the right of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a new width
        /// that equals original width plus X border
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        public void FillRightBorder(Bitmap source, int borderX)
        {
            int height = source.Height, width = source.Width;
            for (int i = 0; i < height; i++)
            {
                // The column borderX - 1 is the last inner one, and columns from borderX to the
                // right edge repeat it.
                Color c = source.GetPixel(borderX - 1, i);
                for (int j = borderX; j < width; j++)
                {
                    source.SetPixel(j, i, c);
                }
            }
        }

        /// <summary>
        ///  stretch the closest pixel at the bottom and the left of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a size
        /// that equals original image plus X and plus Y borders
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        /// <param name="borderY">count of pixels to add vertically at the bottom of image</param>
        public void FillBottomLeftBorder(Bitmap source, int borderX, int borderY)
        {
            FillBottomLeftBorder(source, borderX, borderY, source.Width, source.Height);
        }

        /// <summary>
        /// Here borderY is the first padding row at the bottom, so borderY - 1 is the last inner
        /// row.
        /// </summary>
        public void FillBottomLeftBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            int i = 0, j = 0;
            int hWidthLimit = regionWidth > source.Width ? source.Width : regionWidth;
            int height = source.Height;
            // rHeightLimit is the first row of the left strip: height 10 with region 6 gives 4,
            // and a taller region gives 0.
            int rHeightLimit = regionHeight > source.Height ? 0 : source.Height - regionHeight;
            // The bottom-left corner block takes the inner pixel at (borderX, borderY - 1).
            Color c = source.GetPixel(borderX, borderY - 1);
            for (i = 0; i < borderX; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }
            // The left padding is filled only from rHeightLimit down to the bottom inner row.
            for (j = rHeightLimit; j < borderY; j++)
            {
                c = source.GetPixel(borderX, j);
                for (i = 0; i < borderX; i++)
                {
                    source.SetPixel(i, j, c);
                }
            }
            // Columns from borderX to the clamped region width repeat the last inner row downward.
            for (i = borderX; i < hWidthLimit; i++)
            {
                c = source.GetPixel(i, borderY - 1);
                for (j = borderY; j < height; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        ///  stretch the closest pixel at the bottom of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a new height
        /// that equals original height plus Y border
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderY">count of pixels to add vertically at the bottom of image</param>
        public void FillBottomBorder(Bitmap source, int borderY)
        {
            int height = source.Height;
            int width = source.Width;
            for (int i = 0; i < width; i++)
            {
                // Row borderY - 1 is the last inner row, and every row below it repeats that
                // pixel.
                Color c = source.GetPixel(i, borderY - 1);
                for (int j = borderY; j < height; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        ///  stretch the closest pixel at the bottom and  right of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a size
        /// that equals original image plus X and plus Y borders
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderX">count of pixels to add horizontally at the right of image</param>
        /// <param name="borderY">count of pixels to add vertically at the bottom of image</param>
        public void FillBottomRightBorder(Bitmap source, int borderX, int borderY)
        {
            FillBottomRightBorder(source, borderX, borderY, source.Width, source.Height);
        }

        /// <summary>
        /// Both borders give the first padding index on their side, so (borderX - 1, borderY - 1)
        /// is the last inner pixel.
        /// </summary>
        public void FillBottomRightBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            int i = 0, j = 0;
            // wLimit and hLimit are where the bottom and right strips begin, using the same
            // clamping as the other corners.
            int width = source.Width, wLimit = regionWidth > source.Width ? 0 : source.Width - regionWidth;
            int height = source.Height, hLimit = regionHeight > source.Height ? 0 : source.Height - regionHeight;
            Color c = source.GetPixel(borderX - 1, borderY - 1);
            for (i = borderX; i < width; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }
            // The strip below the inner region runs from wLimit up to the corner block.
            for (i = wLimit; i < borderX; i++)
            {
                c = source.GetPixel(i, borderY - 1);
                for (j = borderY; j < height; j++)
                {
                    source.SetPixel(i, j, c);
                }
            }
            // The strip to the right of the inner region runs from hLimit down to the corner
            // block.
            for (j = hLimit; j < borderY; j++)
            {
                c = source.GetPixel(borderX - 1, j);
                for (i = borderX; i < width; i++)
                {
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        /// stretch the closest pixel at the left and the top
        /// of the original image to the fill
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        /// <param name="borderY">count of pixels to add vertically at the top of image</param>
        public void FillTopLeftBorder(int[] rawPixelData, int stride, int borderX, int borderY)
        {
            // The pixels are row-major with stride values per row, so the height is the length
            // divided by the stride; any leftover values after the last full row are never
            // touched.
            int height = rawPixelData.Length / stride;
            int i = 0, j = 0;
            // The corner value is the first inner pixel, at index borderY * stride + borderX.
            int c = rawPixelData[borderY * stride + borderX];
            for (i = 0; i < borderX; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
            // Unlike the Bitmap overload, the top strip always covers the full stride, with no
            // region limit.
            for (i = borderX; i < stride; i++)
            {
                c = rawPixelData[borderY * stride + i];
                for (j = 0; j < borderY; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
            // The left strip covers every remaining row, so the top-left piece fills its whole
            // left and top edges.
            for (j = borderY; j < height; j++)
            {
                c = rawPixelData[j * stride + borderX];
                for (i = 0; i < borderX; i++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
        }

        /// <summary>
        /// stretch the closest pixel at the top of the original image to the fill
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderY">count of pixels to add vertically at the top of image</param>
        public void FillTopBorder(int[] rawPixelData, int stride, int borderY)
        {
            // A zero stride would cause a division by zero in the overloads that compute the
            // height; this one just does nothing.
            for (int i = 0; i < stride; i++)
            {
                int c = rawPixelData[borderY * stride + i];
                for (int j = 0; j < borderY; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
        }

        /// <summary>
        /// stretch the closest pixel at the top and the right of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a size
        /// that equals original image plus X and plus Y borders
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        /// <param name="borderY">count of pixels to add vertically at the top of image</param>
        public void FillTopRightBorder(int[] rawPixelData, int stride, int borderX, int borderY)
        {
            int height = rawPixelData.Length / stride;
            int i = 0, j = 0;
            // borderX is the first right padding column, so the corner value comes from column
            // borderX - 1 in row borderY.
            int c = rawPixelData[borderY * stride + borderX - 1];
            for (i = borderX; i < stride; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
            // The top strip to the left of the right padding starts at column 0, unlike the Bitmap
            // overload, which starts at rWidthLimit.
            for (i = 0; i < borderX; i++)
            {
                c = rawPixelData[borderY * stride + i];
                for (j = 0; j < borderY; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
            // The right padding is filled for every row below the top border, down to the last
            // full row.
            for (j = borderY; j < height; j++)
            {
                c = rawPixelData[j * stride + borderX - 1];
                for (i = borderX; i < stride; i++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
        }

        /// <summary>
        /// stretch the closest pixel at the left of the original image to the fill
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        public void FillLeftBorder(int[] rawPixelData, int stride, int borderX)
        {
            int height = rawPixelData.Length / stride;
            for (int i = 0; i < height; i++)
            {
                // Each row's padding copies the pixel at column borderX in that row.
                int c = rawPixelData[i * stride + borderX];
                for (int j = 0; j < borderX; j++)
                {
                    rawPixelData[i * stride + j] = c;
                }
            }
        }

        /// <summary>
        ///  stretch the closest pixel at the right of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a new width
        /// that equals original width plus X border
        /// </summary>
        ///<param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        public void FillRightBorder(int[] rawPixelData, int stride, int borderX)
        {
            int height = rawPixelData.Length / stride;
            for (int i = 0; i < height; i++)
            {
                // Column borderX - 1 is the last inner column, and it is repeated up to stride -
                // 1.
                int c = rawPixelData[i * stride + borderX - 1];
                for (int j = borderX; j < stride; j++)
                {
                    rawPixelData[i * stride + j] = c;
                }
            }
        }

        /// <summary>
        ///  stretch the closest pixel at the bottom and the left of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a size
        /// that equals original image plus X and plus Y borders
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        /// <param name="borderY">count of pixels to add vertically at the bottom of image</param>
        public void FillBottomLeftBorder(int[] rawPixelData, int stride, int borderX, int borderY)
        {
            int height = rawPixelData.Length / stride;
            int i = 0, j = 0;
            // borderY is the first bottom padding row, so the corner value comes from row borderY
            // - 1.
            int c = rawPixelData[(borderY - 1) * stride + borderX];
            for (i = 0; i < borderX; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }

            // The left padding above the bottom border starts at row 0, with no region limit.
            for (j = 0; j < borderY; j++)
            {
                c = rawPixelData[j * stride + borderX];
                for (i = 0; i < borderX; i++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
            // Every column from borderX to the stride repeats row borderY - 1 downward.
            for (i = borderX; i < stride; i++)
            {
                c = rawPixelData[(borderY - 1) * stride + i];
                for (j = borderY; j < height; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
        }

        /// <summary>
        ///  stretch the closest pixel at the bottom of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a new height
        /// that equals original height plus Y border
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// 
        /// <param name="borderY">count of pixels to add vertically at the bottom of image</param>
        public void FillBottomBorder(int[] rawPixelData, int stride, int borderY)
        {
            int height = rawPixelData.Length / stride;
            for (int i = 0; i < stride; i++)
            {
                // Row borderY - 1 is the last inner row, and every row below it repeats it.
                int c = rawPixelData[(borderY - 1) * stride + i];
                for (int j = borderY; j < height; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
        }

        /// <summary>
        ///  stretch the closest pixel at the bottom and  right of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a size
        /// that equals original image plus X and plus Y borders
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// 
        /// <param name="borderX">count of pixels to add horizontally at the right of image</param>
        /// <param name="borderY">count of pixels to add vertically at the bottom of image</param>
        public void FillBottomRightBorder(int[] rawPixelData, int stride, int borderX, int borderY)
        {
            int height = rawPixelData.Length / stride;
            int i = 0, j = 0;
            // The corner value is the last inner pixel, at (borderX - 1, borderY - 1).
            int c = rawPixelData[(borderY - 1) * stride + borderX - 1];
            for (i = borderX; i < stride; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }

            // Columns left of the right padding repeat the last inner row downward.
            for (i = 0; i < borderX; i++)
            {
                c = rawPixelData[(borderY - 1) * stride + i];
                for (j = borderY; j < height; j++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
            // The right padding above the bottom border starts at row 0.
            for (j = 0; j < borderY; j++)
            {
                c = rawPixelData[j * stride + borderX - 1];
                for (i = borderX; i < stride; i++)
                {
                    rawPixelData[j * stride + i] = c;
                }
            }
        }
        #endregion

    }

}

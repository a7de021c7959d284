using System.Drawing;

namespace Aneka.Examples.Imaging.Filters
{
	/// <summary>
    /// This filling strategy use "mirroring" technique to complete the padding
	/// </summary>
    public class MirrorFillStrategy : IFillStrategy
    {
        #region IFillStrategy Members

        /// <summary>
        /// mirror the left and the top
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
        /// Mirroring takes its source about the first inner row and column, leaving them out: with
        /// borderX 2, column 0 reads column 4 and column 1 reads column 3.
        /// </summary>
        public void FillTopLeftBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            // The region is clamped to the bitmap, as in the stretching strategy.
            int horizontalLimit = regionWidth > source.Width ? source.Width : regionWidth;
            int verticalLimit = regionHeight > source.Height ? source.Height : regionHeight;
            int i = 0, j = 0;
            // This initial value is overwritten before use; each padding pixel reads its own
            // mirrored source.
            Color c = Color.Black;
            for (i = 0; i < borderX; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    // Mirroring on both axes needs at least 2*borderX + 1 columns and 2*borderY +
                    // 1 rows, or GetPixel throws.
                    c = source.GetPixel(2 * borderX - i, 2 * borderY - j);
                    source.SetPixel(i, j, c);
                }
            }
            // The strip above the region mirrors rows vertically only, up to the clamped region
            // width.
            for (i = borderX; i < horizontalLimit; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    c = source.GetPixel(i, 2 * borderY - j);
                    source.SetPixel(i, j, c);
                }
            }
            // The strip to the left mirrors columns horizontally only, down to the clamped region
            // height.
            for (i = 0; i < borderX; i++)
            {
                for (j = borderY; j < verticalLimit; j++)
                {
                    c = source.GetPixel(2 * borderX - i, j);
                    source.SetPixel(i, j, c);
                }
            }

        }

        /// <summary>
        /// mirror the top of the original image to the fill
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderY">count of pixels to add vertically at the top of image</param>
        public void FillTopBorder(Bitmap source, int borderY)
        {
            int width = source.Width;
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < borderY; j++)
                {
                    // Row j reads row 2*borderY - j: with borderY 3, rows 0, 1 and 2 read rows 6,
                    // 5 and 4.
                    Color c = source.GetPixel(i, 2*borderY - j);
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        /// mirror the top and the right of the original image to the fill.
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
        /// On the right, borderX is the first padding column and the mirror centre is column
        /// borderX - 1, which is not copied.
        /// </summary>
        public void FillTopRightBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            int i = 0, j = 0;
            // rWidthLimit is where the strip above starts: width 10 with region 6 starts at 4, and
            // an oversized region starts at 0.
            int width = source.Width, rWidthLimit = regionWidth > source.Width ? 0 : source.Width - regionWidth;
            int rHeightLimit = regionHeight > source.Height ? source.Height : regionHeight;
            Color c = Color.Black;
            for (i = borderX; i < width; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    // Column i reads 2*(borderX - 1) - i: with borderX 8, columns 8 and 9 read
                    // columns 6 and 5.
                    c = source.GetPixel(2 * (borderX - 1) - i, 2 * borderY - j);
                    source.SetPixel(i, j, c);
                }
            }
            // Above the inner region only the rows are mirrored, from rWidthLimit up to the right
            // padding.
            for (i = rWidthLimit; i < borderX; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    c = source.GetPixel(i, 2 * borderY - j);
                    source.SetPixel(i, j, c);
                }
            }

            // The right padding mirrors columns down to the clamped region height.
            for (i = borderX; i < width; i++)
            {
                for (j = borderY; j < rHeightLimit; j++)
                {
                    c = source.GetPixel(2 * (borderX - 1) - i, j);
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        /// mirror the left of the original image to the fill
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        public void FillLeftBorder(Bitmap source, int borderX)
        {
            int height = source.Height;
            for (int i = 0; i < borderX; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // Column i reads 2*borderX - i, so borderX 2 maps columns 0 and 1 to 4 and 3;
                    // the source must be at least 2*borderX + 1 wide.
                    Color c = source.GetPixel(2 * borderX - i, j);
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        ///  mirror the right of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a new width
        /// that equals original width plus X border
        /// </summary>
        /// <param name="source">Image that is to be altered</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        public void FillRightBorder(Bitmap source, int borderX)
        {
            int height = source.Height, width = source.Width;
            for (int i = borderX; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // The mirror is about borderX - 1, so the padding width must not exceed
                    // borderX - 1 or the source index becomes negative.
                    Color c = source.GetPixel(2 * (borderX - 1) - i, j);
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        ///  mirror the bottom and the left of the original image to the fill.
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
        /// At the bottom, borderY is the first padding row and rows are mirrored about borderY - 1.
        /// </summary>
        public void FillBottomLeftBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            int i = 0, j = 0;
            int hWidthLimit = regionWidth > source.Width ? source.Width : regionWidth;
            int height = source.Height;
            // rHeightLimit is where the left strip starts: height 10 with region 6 starts at 4,
            // and a taller region starts at 0.
            int rHeightLimit = regionHeight > source.Height ? 0 : source.Height - regionHeight;
            Color c = Color.Black;
            for (i = 0; i < borderX; i++)
            {
                // The left padding above the bottom border mirrors columns only.
                for (j = rHeightLimit; j < borderY; j++)
                {
                    c = source.GetPixel(2 * borderX - i, j);
                    source.SetPixel(i, j, c);
                }
            }
            for (i = 0; i < borderX; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    // The corner mirrors both axes: left about column borderX and down about row
                    // borderY - 1.
                    c = source.GetPixel(2 * borderX - i, 2 * (borderY - 1) - j);
                    source.SetPixel(i, j, c);
                }
            }
            // Below the inner region only the rows are mirrored, up to the clamped region width.
            for (i = borderX; i < hWidthLimit; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    c = source.GetPixel(i, 2 * (borderY - 1) - j);
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        ///  mirror the bottom of the original image to the fill.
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
                for (int j = borderY; j < height; j++)
                {
                    // Row j reads 2*(borderY - 1) - j: with borderY 8, rows 8 and 9 read rows 6
                    // and 5.
                    Color c = source.GetPixel(i,2 * (borderY - 1) -  j);
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        ///  mirror the bottom and  right of the original image to the fill.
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
        /// Here both borders give the first padding index, and the mirror centres are borderX - 1
        /// and borderY - 1.
        /// </summary>
        public void FillBottomRightBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight)
        {
            int i = 0, j = 0;
            int width = source.Width, wLimit = regionWidth > source.Width ? 0 : source.Width - regionWidth;
            int height = source.Height, hLimit = regionHeight > source.Height ? 0 : source.Height - regionHeight;
            Color c = Color.Black;
            // The strip below the inner region runs from wLimit and mirrors rows only.
            for (i = wLimit; i < borderX; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    c = source.GetPixel(i, 2 * (borderY - 1) - j);
                    source.SetPixel(i, j, c);
                }
            }
            for (i = borderX; i < width; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    // The corner mirrors both axes, so each padding pixel lands on the diagonally
                    // opposite inner pixel.
                    c = source.GetPixel(2 * (borderX - 1) - i, 2 * (borderY - 1) - j);
                    source.SetPixel(i, j, c);
                }
            }
            // The strip to the right runs from hLimit and mirrors columns only.
            for (i = borderX; i < width; i++)
            {
                for (j = hLimit; j < borderY; j++)
                {
                    c = source.GetPixel(2 * (borderX - 1) - i, j);
                    source.SetPixel(i, j, c);
                }
            }
        }

        /// <summary>
        /// mirror the left and the top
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
            // The height is the number of full rows of stride values; trailing values are ignored.
            int height = rawPixelData.Length / stride;
            int i = 0, j = 0;
            
            for (i = 0; i < borderX; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    // Padding indices are below the mirror centres and their sources are above
                    // them, so every pixel read is an inner pixel that this call never writes.
                    rawPixelData[j * stride + i] =
                        rawPixelData[(2 * borderY - j) * stride + 2 * borderX - i];
                }
                 
            }
            // The top strip covers the full stride, with no region limit.
            for (i = borderX; i < stride; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    rawPixelData[j * stride + i] = 
                        rawPixelData[(2 * borderY - j) * stride + i];
                }
            }
            // The left strip mirrors every row from borderY down, including the last row.
            for (i = 0; i < borderX; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    rawPixelData[j * stride + i] = rawPixelData[j * stride + 2 * borderX - i];
                }
            }
        }

        /// <summary>
        /// mirror the top of the original image to the fill
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderY">count of pixels to add vertically at the top of image</param>
        public void FillTopBorder(int[] rawPixelData, int stride, int borderY)
        {
            for (int i = 0; i < stride; i++)
            {
                for (int j = 0; j < borderY; j++)
                {
                    // Row j reads row 2*borderY - j; the array must hold at least 2*borderY + 1
                    // full rows.
                    rawPixelData[j * stride + i] = rawPixelData[(2 * borderY - j) * stride + i];
                }
            }
        }

        /// <summary>
        /// mirror the top and the right of the original image to the fill.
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
            
            // Columns left of the right padding mirror only rows, starting at column 0.
            for (i = 0; i < borderX; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    rawPixelData[j * stride + i] = rawPixelData[(2 * borderY - j) * stride + i];
                }
            }
            for (i = borderX; i < stride; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    // The corner mirrors column i about borderX - 1 and row j about borderY, which
                    // needs stride - borderX <= borderX - 1.
                    rawPixelData[j * stride + i] = rawPixelData[(2 * borderY - j) * stride + 2 * (borderX - 1) - i];
                }
            }

            // The right padding below the top border mirrors columns for every remaining row.
            for (i = borderX; i < stride; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    rawPixelData[j * stride + i] = rawPixelData[j * stride + 2 * (borderX - 1) - i];
                }
            }
        }

        /// <summary>
        /// mirror the left of the original image to the fill
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderX">count of pixels to add horizontally at the left of image</param>
        public void FillLeftBorder(int[] rawPixelData, int stride, int borderX)
        {
            int height = rawPixelData.Length / stride;
            for (int i = 0; i < borderX; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // Column i reads column 2*borderX - i in the same row; it needs stride >=
                    // 2*borderX + 1.
                    rawPixelData[j * stride + i] = rawPixelData[j * stride + 2 * borderX - i];
                }
            }
        }

        /// <summary>
        ///  mirror the right of the original image to the fill.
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
            for (int i = borderX; i < stride; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // Column i reads 2*(borderX - 1) - i: with borderX 5 and stride 7, columns 5
                    // and 6 read 3 and 2.
                    rawPixelData[j * stride + i] = rawPixelData[j * stride + 2 * (borderX - 1) - i];
                }
            }
        }

        /// <summary>
        ///  mirror the bottom and the left of the original image to the fill.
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
            // Rows above the bottom padding mirror columns only, starting at row 0.
            for (i = 0; i < borderX; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    rawPixelData[j * stride + i] = rawPixelData[j * stride + 2 * borderX - i];
                }
            }
            for (i = 0; i < borderX; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    // The corner mirrors row j about borderY - 1 and column i about borderX.
                    rawPixelData[j * stride + i] = 
                        rawPixelData[(2 * (borderY - 1) - j) * stride + 2 * borderX - i];
                }
                
            }
            // Columns to the right of the left padding mirror rows only.
            for (i = borderX; i < stride; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    rawPixelData[j * stride + i] = 
                        rawPixelData[(2 * (borderY - 1) - j) * stride + i];
                }
            }
        }

        /// <summary>
        ///  mirror the bottom of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a new height
        /// that equals original height plus Y border
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderY">count of pixels to add vertically at the bottom of image</param>
        public void FillBottomBorder(int[] rawPixelData, int stride, int borderY)
        {
            int height = rawPixelData.Length / stride;
            for (int i = 0; i < stride; i++)
            {
                for (int j = borderY; j < height; j++)
                {
                    // Row j reads 2*(borderY - 1) - j, so the bottom padding must be no taller
                    // than borderY - 1 rows.
                    rawPixelData[j * stride + i] = 
                        rawPixelData[(2 * (borderY - 1) - j) * stride + i];
                   
                }
            }
        }

        /// <summary>
        ///  mirror the bottom and  right of the original image to the fill.
        /// hypothetical new image after padding has been added is assumed to have a size
        /// that equals original image plus X and plus Y borders
        /// </summary>
        /// <param name="rawPixelData">raw data of the image pixels</param>
        /// <param name="stride">width of source image without any padding. Stride 
        /// CANNOT be determined from raw data alone. Therefore, it has to be provided 
        /// to this call since it is needed to populate padding zones</param>
        /// <param name="borderX">count of pixels to add horizontally at the right of image</param>
        /// <param name="borderY">count of pixels to add vertically at the bottom of image</param>
        public void FillBottomRightBorder(int[] rawPixelData, int stride, int borderX, int borderY)
        {
            int height = rawPixelData.Length / stride;
            int i = 0, j = 0;
            // Columns left of the right padding mirror rows only, starting at column 0.
            for (i = 0; i < borderX; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    rawPixelData[j * stride + i] = 
                        rawPixelData[(2 * (borderY - 1) - j) * stride + i];
                }
            }
            for (i = borderX; i < stride; i++)
            {
                for (j = borderY; j < height; j++)
                {
                    // The corner mirrors both axes about the last inner row and column.
                    rawPixelData[j * stride + i] = 
                        rawPixelData[(2 * (borderY - 1) - j) * stride + 2 * (borderX -1) - i];
                }
            }
            // The right padding above the bottom border mirrors columns only, starting at row 0.
            for (i = borderX; i < stride; i++)
            {
                for (j = 0; j < borderY; j++)
                {
                    rawPixelData[j * stride + i] = 
                        rawPixelData[j * stride + 2 * (borderX - 1) - i];
                }
            }
        }
        #endregion
    }
}

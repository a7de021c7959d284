using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Aneka.Examples.Imaging.Filters
{
    public abstract class ConvToolsFactory
    {
        public abstract PixelFormat PixelFormat { get; }

        public abstract ConvolutionSlicer CreateSlicer(Size kernel, BorderFill fillMethod);
        public abstract IConvolutionFilter CreateSliceFilter(int[,] kernel, int norm, int offset);
        public abstract IConvolutionFilter CreateFilter(int[,] kernel, int norm, int offset, BorderFill fillMethod);
        public abstract IMatrixFilter CreateExtender(Size kernel, BorderFill fillMethod);
        public abstract ConvolutionJoiner CreateJoiner(Size kernel, Size originalBitmap);

        /// <summary>
        /// The format argument is not inspected; every format gets the default factory.
        /// </summary>
        public static ConvToolsFactory CreateFactory(PixelFormat format)
        {
            return new DefaultConvToolsFactory();
        }
    }

    /// <summary>
    /// Splits a bitmap into slices extended by overlap pixels so each slice can be convolved alone,
    /// and fills the overlap lying outside the source by the chosen strategy.
    /// </summary>
    public abstract class ConvolutionSlicer : ImageSlicer
    {
        protected int leftOverlap, rightOverlap, topOverlap, bottomOverlap;
        protected Size kernel;
        protected IFillStrategy strategy;
        protected BorderFill fillMethod;

        protected int slicesPerRow;
        protected int slicesPerColumn;

        /// <summary>
        ///     The number of beginning pixel overlaps using in slicing.
        /// </summary>
        public int LeftOverlap
        {
            get { return leftOverlap; }
        }

        /// <summary>
        ///     The number of overlaping pixels at the end of the slice
        /// </summary>
        public int RightOverlap
        {
            get { return rightOverlap; }
        }

        /// <summary>
        ///     The number of overlapping pixel at the top of the slice
        /// </summary>
        public int TopOverlap
        {
            get { return topOverlap; }
        }

        /// <summary>
        ///     The number of overlaping pixels at the bottom of the slice
        /// </summary>
        public int BottomOverlap
        {
            get { return bottomOverlap; }
        }


        /// <summary>
        ///     the kernel dimensions to be used in slicing
        /// </summary>
        public Size Kernel
        {
            get { return kernel; }
            // Non-positive kernel sizes are rejected because the overlap formulas below would go
            // negative.
            set
            {
                if (value.Width <= 0 || value.Height <= 0)
                {
                    throw new InvalidOperationException("Invalied kernel dimension.");
                }
                this.kernel = value;

                // set the over lapping pixels as the filter reads them: for an even size the left
                // and top side take the extra pixel
                topOverlap = kernel.Height/2;
                bottomOverlap = kernel.Height - 1 - topOverlap;
                leftOverlap = kernel.Width/2;
                rightOverlap = kernel.Width - 1 - leftOverlap;
            }
        }

        /// <summary>
        ///     The fill strategy to be used after normal slicing
        /// </summary>
        public BorderFill FillMethod
        {
            get { return this.fillMethod; }
            set
            {
                this.fillMethod = value;
                // Any other BorderFill value leaves the previous strategy in place.
                switch (value)
                {
                    case BorderFill.ZeroFill:
                        strategy = new ZeroFillStrategy();
                        break;
                    case BorderFill.MirrorFill:
                        strategy = new MirrorFillStrategy();
                        break;
                    case BorderFill.StretchFill:
                        strategy = new StretchFillStrategy();
                        break;
                }
            }
        }

        public int SlicesPerRow
        {
            get { return slicesPerRow; }
        }


        public int SlicesPerColumn
        {
            get { return slicesPerColumn; }
        }

        public ConvolutionSlicer(Size kernel)
        {
            this.Kernel = kernel;
            this.FillMethod = BorderFill.ZeroFill;
        }

        public ConvolutionSlicer(Size kernel, BorderFill fillMethod)
        {
            this.Kernel = kernel;
            this.FillMethod = fillMethod;
        }

        /// <summary>
        ///     A method to check if a bitmap can be sliced without leaving room for empty spaces after slice application
        /// </summary>
        /// <param name="source">The bitmap to be checked</param>
        /// <param name="slice">The size of the slice</param>
        /// <returns>True if the bitmap can be safely sliced</returns>
        public bool CanApplySafely(Bitmap source, Size slice)
        {
            //check the remainders
            int remainderWidth = source.Width%slice.Width;
            int remainderHeight = source.Height%slice.Height;

            // True when each remainder is zero or wider than half the kernel. Example: width 250,
            // slice 100, 5-wide kernel: remainder 50 > 2, so true.
            return ((remainderWidth > kernel.Width/2 || remainderWidth == 0) &&
                    (remainderHeight > kernel.Height/2 || remainderHeight == 0));
        }

        /// <summary>
        ///     A method used to slice a bitmap into chunks based on the given size
        /// </summary>
        /// <param name="source">The source bitmap</param>
        /// <param name="slice">The size to be used in slicing</param>
        /// <returns>An array of bitmap slices</returns>
        public override Bitmap[] Slice(Bitmap source, Size slice)
        {
            // The base slicer is bypassed; this path copies extended slices pixel by pixel.
            return this.SliceDefault(source, slice);
        }

        /// <summary>
        ///     A method used to slice a bitmap into chunks based on the given size
        /// </summary>
        /// <param name="source">The source bitmap</param>
        /// <param name="slice">The size to be used in slicing</param>
        /// <returns>An array of bitmap slices</returns>
        public Bitmap[] SliceDefault(Bitmap source, Size slice)
        {
            int wSlices = source.Width/slice.Width; // number of entire width-wise slices
            int rWSlices = source.Width%slice.Width; // the remainder

            int hSlices = source.Height/slice.Height;
            int rHSlices = source.Height%slice.Height;

            this.slicesPerRow = wSlices + ((rWSlices > 0) ? 1 : 0);
            this.slicesPerColumn = hSlices + ((rHSlices > 0) ? 1 : 0);

            int count = this.slicesPerRow*this.slicesPerColumn;
            Bitmap[] slices = new Bitmap[count];
            Rectangle rect = new Rectangle();


            //determine the borders
            int rightMostPos = (rWSlices > rightOverlap) ? wSlices : wSlices - 1;
            int bottomMostPos = (rHSlices > bottomOverlap) ? hSlices : hSlices - 1;


            Rectangle destRect;
            Bitmap sliceBitmap;
            // Interior slices start at index 1 and stop before the edge position; the first and
            // edge rows and columns are built separately because they need border filling.
            for (int h = 1; h < bottomMostPos; h++)
            {
                for (int w = 1; w < rightMostPos; w++)
                {
                    //copy overlaps
                    int sourceX = w*slice.Width - leftOverlap; // shift the first bitmap to fill it into the left
                    int sourceY = h*slice.Height - topOverlap; // shift the first bitmap to fill it into the top
                    int bitmapWidth = slice.Width + leftOverlap + rightOverlap;
                    int bitmapHeight = slice.Height + topOverlap + bottomOverlap;

                    Bitmap inBetweenBitmap = new Bitmap(bitmapWidth, bitmapHeight, source.PixelFormat);
                    for (int i = 0; i < bitmapHeight; i++)
                        for (int j = 0; j < bitmapWidth; j++)
                        {
                            inBetweenBitmap.SetPixel(j, i, source.GetPixel(sourceX + j, sourceY + i));
                        }

                    //save it in the array
                    slices[h*slicesPerRow + w] = inBetweenBitmap;
                }
            }


            //start with the real bitmaps and get overlaps
            //

            rect.X = 0;
            rect.Y = 0;
            rect.Width = slice.Width + leftOverlap + rightOverlap;
            rect.Height = slice.Height + topOverlap + bottomOverlap;

            destRect = new Rectangle();

            sliceBitmap = new Bitmap(rect.Width, rect.Height, source.PixelFormat);

            destRect.X = 0;
            destRect.Width = slice.Width + rightOverlap;
            destRect.Height = slice.Height + bottomOverlap;

            for (int i = 0; i < destRect.Height; i++)
                for (int j = 0; j < destRect.Width; j++)
                {
                    // The top-left slice has no source pixels above or left, so the source is
                    // drawn shifted by the overlaps and that margin is filled by the strategy.
                    sliceBitmap.SetPixel(leftOverlap + j, topOverlap + i, source.GetPixel(j, i));
                }

            strategy.FillTopLeftBorder(sliceBitmap, leftOverlap, topOverlap);

            //save the slice
            slices[0] = sliceBitmap;

            // The middle left slices take the full extended height, from topOverlap rows above.
            destRect.Height = rect.Height;
            for (int i = 1; i < bottomMostPos; i++)
            {
                sliceBitmap = new Bitmap(slice.Width + leftOverlap + rightOverlap,
                                         slice.Height + topOverlap + bottomOverlap,
                                         source.PixelFormat);

                destRect.Y = i*slice.Height - topOverlap;
                //copy the bytes into the new bitmap
                for (int j = 0; j < destRect.Height; j++)
                    for (int k = 0; k < destRect.Width; k++)
                    {
                        sliceBitmap.SetPixel(leftOverlap + k, j, source.GetPixel(destRect.X + k, destRect.Y + j));
                    }

                strategy.FillLeftBorder(sliceBitmap, leftOverlap);

                //save the slice
                slices[i*slicesPerRow] = sliceBitmap;
            }

            //extra bottom left bitmap
            destRect.Y = slice.Height*bottomMostPos - topOverlap;
            // adjust for edge bitmaps
            if (rHSlices > bottomOverlap)
            {
                rect.Height = topOverlap + rHSlices + bottomOverlap;
                destRect.Height = topOverlap + rHSlices;
            }
            else
            {
                rect.Height = topOverlap + slice.Height + bottomOverlap;
                destRect.Height = topOverlap + slice.Height;
            }


            sliceBitmap = new Bitmap(rect.Width, rect.Height, source.PixelFormat);
            for (int j = 0; j < destRect.Height; j++)
                for (int k = 0; k < destRect.Width; k++)
                {
                    sliceBitmap.SetPixel(leftOverlap + k, j, source.GetPixel(destRect.X + k, destRect.Y + j));
                }
            // The fill starts at rect.Height - bottomOverlap, the first row below copied source
            // data.
            strategy.FillBottomLeftBorder(sliceBitmap, leftOverlap, rect.Height - bottomOverlap);

            slices[slices.Length - slicesPerRow] = sliceBitmap;

            //top bottom bitmaps

            rect.Height = topOverlap + slice.Height + bottomOverlap;
            rect.Width = leftOverlap + slice.Width + rightOverlap;

            destRect.Y = 0;
            destRect.X = slice.Width;
            destRect.Width = leftOverlap + slice.Width + rightOverlap;
            destRect.Height = slice.Height + bottomOverlap;

            for (int i = 1; i < rightMostPos; i++)
            {
                sliceBitmap = new Bitmap(rect.Width, rect.Height, source.PixelFormat);

                destRect.X = i*slice.Width - leftOverlap;
                //copy the bytes into the new bitmap
                for (int j = 0; j < destRect.Height; j++)
                    for (int k = 0; k < destRect.Width; k++)
                    {
                        sliceBitmap.SetPixel(rect.X + k, topOverlap + j, source.GetPixel(destRect.X + k, j));
                    }
                strategy.FillTopBorder(sliceBitmap, topOverlap);

                //save the slice
                slices[i] = sliceBitmap;
            }


            //bottom middle bitmaps

            rect.Width = leftOverlap + slice.Width + rightOverlap;
            destRect.Width = rect.Width;
            destRect.Y = slice.Height*bottomMostPos - topOverlap;
            destRect.X = slice.Width;

            if (rHSlices > bottomOverlap)
            {
                rect.Height = topOverlap + rHSlices + bottomOverlap;
                destRect.Height = topOverlap + rHSlices;
            }
            else
            {
                rect.Height = topOverlap + slice.Height + bottomOverlap;
                destRect.Height = topOverlap + slice.Height;
            }

            for (int i = 1; i < rightMostPos; i++)
            {
                sliceBitmap = new Bitmap(rect.Width, rect.Height, source.PixelFormat);

                destRect.X = i*slice.Width - leftOverlap;
                //copy the bytes into the new bitmap
                for (int j = 0; j < destRect.Height; j++)
                    for (int k = 0; k < destRect.Width; k++)
                    {
                        sliceBitmap.SetPixel(rect.X + k, rect.Y + j, source.GetPixel(destRect.X + k, destRect.Y + j));
                    }
                strategy.FillBottomBorder(sliceBitmap, rect.Height - bottomOverlap);

                //save the slice
                slices[slices.Length - slicesPerRow + i] = sliceBitmap;
            }

            // far right overlap
            destRect.X = slice.Width*rightMostPos - leftOverlap;
            destRect.Y = 0;
            destRect.Height = slice.Height + bottomOverlap;
            if (rWSlices > rightOverlap)
            {
                destRect.Width = rWSlices + leftOverlap;
            }
            else
            {
                destRect.Width = slice.Width + leftOverlap;
            }

            rect.Height = topOverlap + destRect.Height;
            // The right edge slice's width is the copied source width plus a right margin that the
            // strategy fills.
            rect.Width = rightOverlap + destRect.Width;
            sliceBitmap = new Bitmap(rect.Width, rect.Height, source.PixelFormat);

            //copy the bytes into the new bitmap
            for (int j = 0; j < destRect.Height; j++)
                for (int k = 0; k < destRect.Width; k++)
                {
                    sliceBitmap.SetPixel(k, topOverlap + j, source.GetPixel(destRect.X + k, destRect.Y + j));
                }

            strategy.FillTopRightBorder(sliceBitmap, rect.Width - rightOverlap, topOverlap);
            slices[rightMostPos] = sliceBitmap;

            // The middle right slices reuse the corner's width and take the full extended height.
            destRect.Height = rect.Height;
            //fill the other percentages
            for (int i = 1; i < bottomMostPos; i++)
            {
                sliceBitmap = new Bitmap(rect.Width, rect.Height, source.PixelFormat);

                destRect.Y = i*slice.Height - topOverlap;
                //copy the bytes into the new bitmap
                for (int j = 0; j < destRect.Height; j++)
                    for (int k = 0; k < destRect.Width; k++)
                    {
                        sliceBitmap.SetPixel(rect.X + k, rect.Y + j, source.GetPixel(destRect.X + k, destRect.Y + j));
                    }

                strategy.FillRightBorder(sliceBitmap, rect.Width - rightOverlap);

                //save the slice
                slices[slicesPerRow*i + rightMostPos] = sliceBitmap;
            }

            // far right overlap
            destRect.Y = slice.Height*bottomMostPos - topOverlap;
            destRect.X = slice.Width*rightMostPos - leftOverlap;

            if (rHSlices > bottomOverlap)
            {
                rect.Height = topOverlap + rHSlices + bottomOverlap;
                destRect.Height = topOverlap + rHSlices;
            }
            else
            {
                rect.Height = topOverlap + slice.Height + bottomOverlap;
                destRect.Height = topOverlap + slice.Height;
            }

            sliceBitmap = new Bitmap(rect.Width, rect.Height, source.PixelFormat);
            //copy the bytes into the new bitmap
            for (int j = 0; j < destRect.Height; j++)
                for (int k = 0; k < destRect.Width; k++)
                {
                    sliceBitmap.SetPixel(rect.X + k, rect.Y + j, source.GetPixel(destRect.X + k, destRect.Y + j));
                }

            strategy.FillBottomRightBorder(sliceBitmap, rect.Width - rightOverlap, rect.Height - bottomOverlap);
            // The bottom-right corner always goes in the last slot of the row-major array.
            slices[slices.Length - 1] = sliceBitmap;

            return slices;
        }
    }

    /// <summary>
    /// Reassembles filtered slices into one bitmap of the original image size.
    /// </summary>
    public abstract class ConvolutionJoiner
    {
        protected Size kernel;
        protected Size original;

        public ConvolutionJoiner(Size kernel, Size original)
        {
            this.kernel = kernel;
            this.original = original;
        }

        /// <summary>
        ///     Merges bitmaps into a bigger bitmap
        /// </summary>
        /// <param name="slices">The bitmap slices</param>
        /// <returns>One joined bitmap</returns>
        public abstract Bitmap Join(Bitmap[] slices);

        /// <summary>
        ///     The kernel dimensions
        /// </summary>
        public Size Kernel
        {
            get { return kernel; }
            set { kernel = value; }
        }

        /// <summary>
        ///     The dimensions of the original image. (dimensions of the final image)
        /// </summary>
        public Size Original
        {
            get { return original; }
            set { original = value; }
        }
    }


    public class DefaultConvToolsFactory : ConvToolsFactory
    {
        public override PixelFormat PixelFormat
        {
            get
            {
                // can do any pixel format
                return PixelFormat.Undefined;
            }
        }

        public override ConvolutionSlicer CreateSlicer(Size kernel, BorderFill fillMethod)
        {
            return new DefaultConvSlicer(kernel, fillMethod);
        }

        public override IConvolutionFilter CreateFilter(int[,] kernel, int norm, int offset, BorderFill fillMethod)
        {
            return new DefaultConvFilter(kernel, norm, offset, fillMethod);
        }

        public override IConvolutionFilter CreateSliceFilter(int[,] kernel, int norm, int offset)
        {
            // Without a fill method the filter is made in slice mode: its input must already be
            // extended.
            return new DefaultConvFilter(kernel, norm, offset);
        }

        public override IMatrixFilter CreateExtender(Size kernel, BorderFill fillMethod)
        {
            return new DefaultConvExtender(kernel, fillMethod);
        }

        public override ConvolutionJoiner CreateJoiner(Size kernel, Size originalBitmap)
        {
            return new DefaultConvJoiner(kernel, originalBitmap);
        }
    }

    /// <summary>
    /// Same slice layout as SliceDefault, but copies regions with Graphics.DrawImage instead of
    /// per-pixel GetPixel/SetPixel.
    /// </summary>
    public class DefaultConvSlicer : ConvolutionSlicer
    {
        public DefaultConvSlicer(Size kernel, BorderFill fillMethod) : base(kernel, fillMethod)
        {
        }

        /// <summary>
        ///     A method used to slice a bitmap into chunks based on the given size
        /// </summary>
        /// <param name="source">The source bitmap</param>
        /// <param name="sliceDimension">The size to be used in slicing</param>
        /// <returns>An array of bitmap slices</returns>
        public override Bitmap[] Slice(Bitmap source, int sliceDimension)
        {
            return this.Slice(source, new Size(sliceDimension, sliceDimension));
        }

        /// <summary>
        ///     A method used to slice a bitmap into chunks based on the given size
        /// </summary>
        /// <param name="source">The source bitmap</param>
        /// <param name="slice">The size to be used in slicing</param>
        /// <returns>An array of bitmap slices</returns>
        public override Bitmap[] Slice(Bitmap source, Size slice)
        {
            int wSlices = source.Width/slice.Width; // number of entire width-wise slices
            int rWSlices = source.Width%slice.Width; // the remainder
            int hSlices = source.Height/slice.Height;
            int rHSlices = source.Height%slice.Height;

            this.slicesPerRow = wSlices + ((rWSlices > 0) ? 1 : 0);
            this.slicesPerColumn = hSlices + ((rHSlices > 0) ? 1 : 0);

            int count = this.slicesPerRow*this.slicesPerColumn;

            int extendedWidth = leftOverlap + slice.Width + rightOverlap;
            int extendedHeight = topOverlap + slice.Height + bottomOverlap;

            Bitmap[] slices = new Bitmap[count];
            Rectangle dest = new Rectangle();
            dest.Height = extendedHeight;
            dest.Width = extendedWidth;

            Rectangle eSource = new Rectangle(); // a rectangle to hold the source slice
            eSource.Width = dest.Width;
            eSource.Height = dest.Height;

            Graphics g = null;

            //determine the borders
            int rightMostPos = (rWSlices > rightOverlap) ? wSlices : wSlices - 1;
            int bottomMostPos = (rHSlices > bottomOverlap) ? hSlices : hSlices - 1;

            for (int h = 1; h < bottomMostPos; h++)
                for (int w = 1; w < rightMostPos; w++)
                {
                    //copy overlaps
                    int x = w*slice.Width - leftOverlap; // compensate overlaps
                    int y = h*slice.Height - topOverlap; // compensate overlaps
                    eSource.X = x;
                    eSource.Y = y;


                    Bitmap extendedSlice = new Bitmap(extendedWidth, extendedHeight, source.PixelFormat);

                    g = Graphics.FromImage(extendedSlice);
                    // dest and eSource have equal size, so DrawImage copies the pixels without
                    // scaling.
                    g.DrawImage(source, dest, eSource, GraphicsUnit.Pixel);
                    g.Dispose();

                    slices[h*slicesPerRow + w] = extendedSlice;
                }


            //start with the real bitmaps and get overlaps
            //

            eSource.X = 0;
            eSource.Y = 0;
            eSource.Width = extendedWidth - leftOverlap;
            eSource.Height = extendedHeight - topOverlap;

            // The top-left slice's source is drawn at (leftOverlap, topOverlap), leaving the outer
            // margin empty for the strategy.
            dest.X = leftOverlap;
            dest.Y = topOverlap;
            dest.Width = eSource.Width;
            dest.Height = eSource.Height;

            Bitmap sliceBitmap = new Bitmap(extendedWidth, extendedHeight, source.PixelFormat);


            g = Graphics.FromImage(sliceBitmap);
            g.DrawImage(source, dest, eSource, GraphicsUnit.Pixel);
            g.Dispose();
            strategy.FillTopLeftBorder(sliceBitmap, leftOverlap, topOverlap);
            slices[0] = sliceBitmap;


            //common case
            eSource.Height = extendedHeight;
            dest.Y = 0;
            dest.Height = eSource.Height;
            for (int i = 1; i < bottomMostPos; i++)
            {
                Bitmap temp = new Bitmap(extendedWidth, extendedHeight, source.PixelFormat);

                // Rows start topOverlap above each cell so the top margin carries neighbouring
                // source pixels.
                eSource.Y = i*slice.Height - topOverlap; // ofset the slice a little; 
                g = Graphics.FromImage(temp);
                g.DrawImage(source, dest, eSource, GraphicsUnit.Pixel);
                g.Dispose();
                strategy.FillLeftBorder(temp, leftOverlap);


                //save the slice
                slices[i*slicesPerRow] = temp;
            }


            eSource.Y = slice.Height*bottomMostPos - topOverlap;
            if (rHSlices > bottomOverlap)
            {
                eSource.Height = topOverlap + rHSlices;
            }
            else
            {
                eSource.Height = extendedHeight - bottomOverlap;
            }

            dest.Height = eSource.Height;

            // The bitmap height adds bottomOverlap under the drawn data so the strategy has room
            // to fill the bottom margin.
            Bitmap bottomLeftBitmap = new Bitmap(extendedWidth, eSource.Height + bottomOverlap, source.PixelFormat);
            g = Graphics.FromImage(bottomLeftBitmap);
            g.DrawImage(source, dest, eSource, GraphicsUnit.Pixel);
            g.Dispose();
            strategy.FillBottomLeftBorder(bottomLeftBitmap, leftOverlap, bottomLeftBitmap.Height - bottomOverlap);

            slices[slices.Length - slicesPerRow] = bottomLeftBitmap;



            //for top and bottom bitmaps
            eSource.Height = extendedHeight - topOverlap;
            eSource.Width = extendedWidth;
            eSource.Y = 0;
            dest.Width = eSource.Width;
            dest.Height = eSource.Height;
            dest.Y = topOverlap;
            dest.X = 0;


            for (int i = 1; i < rightMostPos; i++)
            {
                // Top-edge slices are drawn topOverlap down, leaving the top rows for
                // FillTopBorder.
                Bitmap row = new Bitmap(dest.Width, topOverlap + dest.Height, source.PixelFormat);
                eSource.X = i*slice.Width - leftOverlap;
                g = Graphics.FromImage(row);
                g.DrawImage(source, dest, eSource, GraphicsUnit.Pixel);
                g.Dispose();
                strategy.FillTopBorder(row, topOverlap);
                slices[i] = row;
            }
            //For edge bitmaps

            // compensate for bottom bitmaps
            eSource.Width = extendedWidth;
            eSource.Y = slice.Height*bottomMostPos - topOverlap;
            eSource.X = slice.Width;


            if (rHSlices > bottomOverlap)
            {
                eSource.Height = topOverlap + rHSlices;
            }
            else
            {
                eSource.Height = extendedHeight - bottomOverlap;
            }

            dest.Width = eSource.Width;
            dest.Height = eSource.Height;
            dest.Y = 0;
            dest.X = 0;

            for (int i = 1; i < rightMostPos; i++)
            {
                Bitmap row = new Bitmap(dest.Width, dest.Height + bottomOverlap, source.PixelFormat);
                eSource.X = i*slice.Width - leftOverlap;
                g = Graphics.FromImage(row);
                g.DrawImage(source, dest, eSource, GraphicsUnit.Pixel);
                g.Dispose();
                strategy.FillBottomBorder(row, row.Height - bottomOverlap);

                slices[slices.Length - slicesPerRow + i] = row;
            }


            // right border bitmaps

            eSource.X = slice.Width*rightMostPos - leftOverlap;
            eSource.Y = 0;
            eSource.Height = extendedHeight - topOverlap;
            if (rWSlices > rightOverlap)
            {
                eSource.Width = rWSlices + leftOverlap;
            }
            else
            {
                eSource.Width = extendedWidth - rightOverlap;
            }

            dest.Height = eSource.Height;
            dest.Width = eSource.Width;
            dest.X = 0;
            dest.Y = topOverlap;

            Bitmap rightCol = new Bitmap(dest.Width + rightOverlap, topOverlap + dest.Height, source.PixelFormat);
            g = Graphics.FromImage(rightCol);
            g.DrawImage(source, dest, eSource, GraphicsUnit.Pixel);
            g.Dispose();

            strategy.FillTopRightBorder(rightCol, rightCol.Width - rightOverlap, topOverlap);
            slices[rightMostPos] = rightCol;

            eSource.Height = extendedHeight;
            dest.Y = 0;
            dest.Height = eSource.Height;

            for (int i = 1; i < bottomMostPos; i++)
            {
                Bitmap col = new Bitmap(dest.Width + rightOverlap, dest.Height, source.PixelFormat);
                eSource.Y = i*slice.Height - topOverlap;
                g = Graphics.FromImage(col);
                g.DrawImage(source, dest, eSource, GraphicsUnit.Pixel);
                g.Dispose();
                strategy.FillRightBorder(col, col.Width - rightOverlap);
                slices[slicesPerRow*i + rightMostPos] = col;
            }

            eSource.Y = slice.Height*bottomMostPos - topOverlap;
            eSource.X = slice.Width*rightMostPos - leftOverlap;

            if (rHSlices > bottomOverlap)
            {
                eSource.Height = topOverlap + rHSlices;
            }
            else
            {
                eSource.Height = extendedHeight - bottomOverlap;
            }

            dest.Height = eSource.Height;

            // The corner bitmap adds rightOverlap and bottomOverlap beyond the drawn region so
            // both outer margins can be filled.
            Bitmap bitmap = new Bitmap(dest.Width + rightOverlap, eSource.Height + bottomOverlap, source.PixelFormat);
            g = Graphics.FromImage(bitmap);
            g.DrawImage(source, dest, eSource, GraphicsUnit.Pixel);
            g.Dispose();
            strategy.FillBottomRightBorder(bitmap, bitmap.Width - rightOverlap, bitmap.Height - bottomOverlap);
            slices[slices.Length - 1] = bitmap;

            return slices;
        }
    }

    /// <summary>
    /// Pads a whole image with overlap margins around it and fills them by the fill strategy, so
    /// the filter can run without slicing.
    /// </summary>
    public class DefaultConvExtender : BaseMatrixFilter
    {
        protected IFillStrategy strategy;
        protected BorderFill fillMethod;

        public BorderFill FillMethod
        {
            get { return fillMethod; }
            set
            {
                this.fillMethod = value;
                switch (this.fillMethod)
                {
                    case BorderFill.ZeroFill:
                        strategy = new ZeroFillStrategy();
                        break;
                    case BorderFill.MirrorFill:
                        strategy = new MirrorFillStrategy();
                        break;
                    case BorderFill.StretchFill:
                        strategy = new StretchFillStrategy();
                        break;
                }
            }
        }

        /// <summary>
        /// Only the kernel's size matters here; a zero matrix of that size is passed so the base
        /// class can derive the overlaps.
        /// </summary>
        public DefaultConvExtender(Size kernel, BorderFill fillMethod) : base(new int[kernel.Width, kernel.Height], 1, 0)
        {
            this.FillMethod = fillMethod;
        }

        public DefaultConvExtender(int[,] kernel, BorderFill fillMethod) : base(kernel, 1, 0)
        {
            this.FillMethod = fillMethod;
        }

        public override Image Filter(Image source)
        {
            Bitmap bmp = (source is Bitmap) ? (source as Bitmap) : new Bitmap(source);

            // first copy the original image into the extended bitmap
            Bitmap extendedBmp = new Bitmap(leftOverLap + bmp.Width + rightOverLap,
                                            topOverLap + bmp.Height + bottomOverLap, bmp.PixelFormat);
            Rectangle sourceRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            Rectangle destRect = new Rectangle(leftOverLap, topOverLap, bmp.Width, bmp.Height);


            Graphics g = Graphics.FromImage(extendedBmp);
            g.DrawImage(bmp, destRect, sourceRect, GraphicsUnit.Pixel);

            // then divide the extended bitmap into four and start filling up the border ( well its lateral margins)
            // at once

            int hWidth = extendedBmp.Width/2;
            int hHeight = extendedBmp.Height/2;

            strategy.FillTopLeftBorder(extendedBmp, leftOverLap, topOverLap, hWidth, hHeight);
            strategy.FillTopRightBorder(extendedBmp, extendedBmp.Width - rightOverLap, topOverLap, extendedBmp.Width - hWidth, hHeight);
            strategy.FillBottomRightBorder(extendedBmp, extendedBmp.Width - rightOverLap, extendedBmp.Height - bottomOverLap,
                                  extendedBmp.Width - hWidth, extendedBmp.Height - hHeight);
            strategy.FillBottomLeftBorder(extendedBmp, leftOverLap, extendedBmp.Height - bottomOverLap, hWidth, extendedBmp.Height - hHeight);
            g.Dispose();
            return extendedBmp;
        }
    }

    /// <summary>
    /// Convolution over a bitmap; in slice mode the input is already padded, otherwise it is padded
    /// first by the extender.
    /// </summary>
    public class DefaultConvFilter : BaseConvolutionFilter
    {
        /// <summary>
        /// Set by Stop and cleared when the next filtering starts.
        /// </summary>
        private bool bStop;
        protected FilterDelegate filter;
        protected bool bIsSliceFilter;
        protected DefaultConvExtender extender;

        protected delegate Image FilterDelegate(Image source);

        public override bool IsSliceFilter
        {
            get { return this.bIsSliceFilter; }
        }

        public override BorderFill FillMethod
        {
            get
            {
                return this.fillMethod;
            }
            set
            {
                this.fillMethod = value;
                if (extender != null)
                {
                    // The extender exists only in standalone mode, so the fill method is forwarded
                    // only there.
                    extender.FillMethod = this.fillMethod;
                }
            }
        }

        /// <summary>
        ///     A constructor of a convolution filter that takes in as parameters the used kernel matrix, the redistribution factor
        ///     and the offset
        /// </summary>
        /// <param name="kernel">The matrix of weights to be used in convolution transormation</param>
        /// <param name="norm">The normalisation factor of the kernel</param>
        /// <param name="offset">The offset to be used in redistributing the convolution value</param>

        public DefaultConvFilter(int[,] kernel, int norm, int offset) : base(kernel, norm, offset)
        {
            bIsSliceFilter = true;
            // Filter dispatches through this delegate, fixed by the constructor that built the
            // instance.
            filter = SliceFilter;
        }


        /// <summary>
        ///     A constructor of a convolution filter that takes in as parameters the used kernel matrix, the redistribution factor
        ///     and the BorderFill state
        /// </summary>
        /// <param name="kernel">The matrix of weights to be used in convolution transormation</param>
        /// <param name="norm">The normalisation factor of the kernel</param>
        /// <param name="fillMethod">The fill sstrategy to be used in transformation</param>

        public DefaultConvFilter(int[,] kernel, int norm, int offset, BorderFill fillMethod)
            : base(kernel, norm, offset, fillMethod)
        {
            bIsSliceFilter = false;
            this.extender = new DefaultConvExtender(kernel, fillMethod);
            filter = MainFilter;
        }


        public override Image Filter(Image source)
        {
            bStop = false;
            return filter(source);
        }

        /// <summary>
        ///     A filter used in standalone mode if slicing and joining are performed automatically
        /// </summary>
        /// <param name="source">The image to filter</param>
        /// <returns>The filtered image</returns>
        protected virtual Image MainFilter(Image source)
        {
            // first extend the image
            using (Image extendedImage = this.extender.Filter(source))
                // After padding, the image is filtered exactly like a slice, so output size equals
                // the unpadded input.
                return SliceFilter(extendedImage);
        }

        /// <summary>
        ///     A filter used on a slice. Note that in this case the originall image has already been extended
        /// </summary>
        /// <param name="source">The slice to be filtered</param>
        /// <returns>The filtered slice</returns>
        protected virtual Image SliceFilter(Image source)
        {
            Bitmap sourceBitmap = source is Bitmap ? source as Bitmap : new Bitmap(source);

            return DoBitmapConvolution(sourceBitmap);
        }

        /// <summary>
        ///     A sequential algorithm used to do the actual convolution
        /// </summary>
        /// <param name="source">The source Bitmap</param>
        /// <returns>The filtered Image</returns>
        protected override Bitmap DoBitmapConvolution(Bitmap source)
        {
            // declare the destination image
            int destWidth = source.Width - size.Width + 1;
            int destHeight = source.Height - size.Height + 1;

            Bitmap destBitmap = new Bitmap(destWidth, destHeight, source.PixelFormat);
            bool bBreak = false;
            for (int j = 0; j < destWidth; j++)
            {
                #region column iteration
                for (int i = 0; i < destHeight; i++)
                {
                    if (bStop)
                    {
                        bBreak = true;
                        break;
                    }
                    double sumA = 0;
                    double sumR = 0;
                    double sumG = 0;
                    double sumB = 0;
                    // x runs over columns and y over rows; kernel is indexed [column, row] to
                    // match.
                    for (int x = -leftOverLap; x <= rightOverLap; x++)
                        for (int y = -topOverLap; y <= bottomOverLap; y++)
                        {
                            int X = leftOverLap + j + x;
                            int Y = topOverLap + i + y;
                            int val = kernel[leftOverLap + x, topOverLap + y];
                            Color sourceColor = source.GetPixel(X, Y);
                            sumA += (sourceColor.A)*val;
                            sumR += (sourceColor.R)*val;
                            sumG += (sourceColor.G)*val;
                            sumB += (sourceColor.B)*val;
                        }
                    // Weighted sums outside 0..255 are clamped to the nearest end.
                    byte byteA = (byte) Math.Max(0, Math.Min(255, sumA/norm + offset));
                    byte byteR = (byte) Math.Max(0, Math.Min(255, sumR/norm + offset));
                    byte byteG = (byte) Math.Max(0, Math.Min(255, sumG/norm + offset));
                    byte byteB = (byte) Math.Max(0, Math.Min(255, sumB/norm + offset));

                    destBitmap.SetPixel(j, i, Color.FromArgb(byteA, byteR, byteG, byteB));
                }
                #endregion
                // On Stop, the rest of the image is skipped and the partly filled bitmap is still
                // returned.
                if (bBreak)
                    break;
            }
            return destBitmap;
        }


        /// <summary>
        ///     break the execution in progress
        /// </summary>
        public override void Stop()
        {
            this.bStop = true;
        }
    }

    public class DefaultConvJoiner : ConvolutionJoiner
    {
        public DefaultConvJoiner(Size kernel, Size original) : base(kernel, original)
        {
        }

        public override Bitmap Join(Bitmap[] slices)
        {
            int x = 0;
            int y = 0;


            // The output has the original's size; slices are expected to already be cropped back
            // to unpadded size.
            Bitmap bitmap = new Bitmap(original.Width, original.Height, slices[0].PixelFormat);

            Graphics g = Graphics.FromImage(bitmap);

            for (int i = 0; i < slices.Length; i++)
            {
                Bitmap temp = slices[i];
                int w = temp.Width;
                int h = temp.Height;

                g.DrawImage(temp, x, y);
                x += w;
                // A row ends only when x exactly equals the original width; slice widths must sum
                // to it exactly, or later slices continue on the same row.
                if (x == original.Width)
                {
                    x = 0;
                    // The next row moves down by the height of the row's last slice.
                    y += h;
                }
            }
            g.Dispose();
            return bitmap;
        }
    }

    /// <summary>
    /// Carries the fill method to Init handlers.
    /// </summary>
    public class ConvFilterArgs : EventArgs
    {
        private BorderFill fillMethod;

        public BorderFill FillMethod
        {
            get { return fillMethod; }
        }

        public ConvFilterArgs(BorderFill fillMethod)
        {
            this.fillMethod = fillMethod;
        }
    }
}

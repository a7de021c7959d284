/*
 * Checks the convolution filters against one another. The classic filter's whole-picture result is
 * the reference that the threaded, tile-by-tile filter must match for every border fill, kernel
 * shape and picture size, and two slicers are compared tile by tile. Further facts cover clamping
 * of sums to the byte range, a threaded filter stopped while idle, a worker whose slice filter
 * throws, the slicer's check on thin remainders, and filtering from one file to another. Random
 * pictures and test kernels come from Images.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Aneka.Examples.Imaging;
using Aneka.Examples.Imaging.Filters;
using Xunit;

namespace Convolution.Tests
{
    public class FilterTests
    {
        // Slices that leave remainders (70 = 4*16 + 6, 50 = 3*16 + 2) use every edge loop of the
        // slicer and the joiner's short last column and row; the wide kernel, its two sides; the
        // even one, sides of two sizes; the one-high one, edge slices with no overlap.
        [Theory]
        [InlineData(BorderFill.ZeroFill)]
        [InlineData(BorderFill.MirrorFill)]
        [InlineData(BorderFill.StretchFill)]
        public void SlicedRunJoinsToTheClassicResult(BorderFill fill)
        {
            foreach (int[,] kernel in new[] { Images.Gaussian, Images.Wide, Images.EvenSized, Images.OneHigh })
            foreach (Size size in new[] { new Size(64, 64), new Size(70, 50) })
            {
                Bitmap source = Images.Random(size.Width, size.Height);
                // Norm 16 and offset 0 are the same settings the threaded filter is given below,
                // so the two results should agree pixel for pixel.
                Bitmap classic = (Bitmap)new BaseConvolutionFilter(kernel, 16, 0, fill).Filter(source);
                ThreadedRBConvolutionFilter threaded = new ThreadedRBConvolutionFilter(new Size(16, 16));
                threaded.Kernel = kernel;
                threaded.Norm = 16;
                threaded.FillMethod = fill;
                Images.AssertSame(classic, (Bitmap)threaded.Filter(source));
            }
        }

        /// <summary>
        /// Overrides nothing, so its Slice runs ConvolutionSlicer's own cutting, which the next
        /// fact compares with the slicer that factory 0 creates.
        /// </summary>
        private class PlainSlicer : ConvolutionSlicer
        {
            public PlainSlicer(Size kernel) : base(kernel) { }
        }

        [Fact]
        public void PixelBySlicingCutsTheSameTilesAsTheDrawingSlicer()
        {
            foreach (int[,] kernel in new[] { Images.Gaussian, Images.EvenSized })
            foreach (Size size in new[] { new Size(64, 64), new Size(70, 50) })
            {
                Size kernelSize = new Size(kernel.GetLength(0), kernel.GetLength(1));
                Bitmap source = Images.Random(size.Width, size.Height);
                // ZeroFill is used because the plain slicer is given no fill method at all; both
                // slicers must return the same number of tiles with equal pixels.
                Bitmap[] drawn = ConvToolsFactory.CreateFactory(0).CreateSlicer(kernelSize, BorderFill.ZeroFill).Slice(source, new Size(16, 16));
                Bitmap[] copied = new PlainSlicer(kernelSize).Slice(source, new Size(16, 16));
                Assert.Equal(drawn.Length, copied.Length);
                for (int i = 0; i < drawn.Length; i++)
                    Images.AssertSame(drawn[i], copied[i]);
            }
        }

        [Fact]
        public void ImageSlicerCopiesEachTileWithShortLastColumnAndRow()
        {
            Bitmap source = Images.Random(70, 50);
            Bitmap[] slices = new ImageSlicer().Slice(source, 16);

            // At 16 pixels, 70 wide needs 5 columns (4 full, one of 6) and 50 high needs 4 rows (3
            // full, one of 2), so 5 * 4 = 20 tiles in row order.
            Assert.Equal(20, slices.Length);
            for (int i = 0; i < slices.Length; i++)
            {
                // Tile i sits at column i % 5 and row i / 5, clipped to the picture; for i = 19
                // that is (64, 48, 16, 16) cut down to 6 x 2.
                Rectangle tile = Rectangle.Intersect(new Rectangle(i % 5 * 16, i / 5 * 16, 16, 16), new Rectangle(Point.Empty, source.Size));
                Assert.Equal(tile.Size, slices[i].Size);
                for (int y = 0; y < tile.Height; y++)
                    for (int x = 0; x < tile.Width; x++)
                        Assert.Equal(source.GetPixel(tile.X + x, tile.Y + y), slices[i].GetPixel(x, y));
            }
        }

        [Fact]
        public void SumsOutsideTheByteRangeAreClamped()
        {
            Bitmap white = new Bitmap(8, 8, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(white))
                g.Clear(Color.White);
            // With norm 1 and offset 0 the centre weight alone decides each channel: 3 * 255 = 765
            // must clamp to 255 (white), and -1 * 255 = -255 must clamp to 0 (black).
            int[,] triple = { { 0, 0, 0 }, { 0, 3, 0 }, { 0, 0, 0 } };
            int[,] negative = { { 0, 0, 0 }, { 0, -1, 0 }, { 0, 0, 0 } };

            Bitmap brighter = (Bitmap)new BaseConvolutionFilter(triple, 1, 0, BorderFill.MirrorFill).Filter(white);
            Bitmap darker = (Bitmap)new BaseConvolutionFilter(negative, 1, 0, BorderFill.MirrorFill).Filter(white);

            Assert.Equal(Color.White.ToArgb(), brighter.GetPixel(4, 4).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), darker.GetPixel(4, 4).ToArgb());
        }

        [Fact]
        public void ThreadedFilterStoppedWhileIdleStillFiltersItsNextRuns()
        {
            Bitmap source = Images.Random(64, 64);
            Bitmap classic = (Bitmap)new BaseConvolutionFilter(Images.Gaussian, 16, 0, BorderFill.ZeroFill).Filter(source);
            ThreadedRBConvolutionFilter threaded = new ThreadedRBConvolutionFilter(new Size(16, 16));
            // Norm and FillMethod stay unset, so matching the norm 16, ZeroFill result relies on
            // those being the threaded filter's defaults.
            threaded.Kernel = Images.Gaussian;

            // Stop comes with no run in progress; each later Filter must still return the full
            // classic result, and the second Stop shows that repeating it does not stick either.
            threaded.Stop();
            Images.AssertSame(classic, (Bitmap)threaded.Filter(source));
            threaded.Stop();
            Images.AssertSame(classic, (Bitmap)threaded.Filter(source));
        }

        [Fact]
        public void AWorkerWhoseFilterThrowsReportsTheErrorAndIsNoLongerBusy()
        {
            IConvolutionFilter filter = ConvToolsFactory.CreateFactory(0).CreateSliceFilter(Images.Gaussian, 16, 0);
            // Slice id 7 must come back in the error descriptor; the 2x2 source is one that this
            // fact expects the slice filter to refuse with ArgumentException.
            AsyncRBConvolutionWorker worker = new AsyncRBConvolutionWorker(filter, 7) { Source = new Bitmap(2, 2) };
            RBCWorkerEventArgs finished = null;
            worker.Finished += (sender, args) => finished = args;

            // Called directly on this thread, so the asserts rely on Finished having been raised
            // before it returns.
            worker.ExecuteCallBack(null);

            Assert.False(worker.IsExecuting);
            Assert.Null(finished.Result);
            RBCErrorDescriptor error = Assert.Single(finished.Errors);
            Assert.Equal(7, error.SliceId);
            Assert.IsType<ArgumentException>(error.Error);
        }

        [Fact]
        public void CanApplySafelyRefusesARemainderNoWiderThanHalfTheKernel()
        {
            // Half of a 3-wide kernel is 1: 65 = 4*16 + 1 leaves a 1-pixel remainder and is
            // refused in either direction, 66 leaves 2 and passes, and 64 leaves none and passes.
            ConvolutionSlicer slicer = ConvToolsFactory.CreateFactory(0).CreateSlicer(new Size(3, 3), BorderFill.ZeroFill);
            Assert.False(slicer.CanApplySafely(new Bitmap(65, 64), new Size(16, 16)));
            Assert.False(slicer.CanApplySafely(new Bitmap(64, 65), new Size(16, 16)));
            Assert.True(slicer.CanApplySafely(new Bitmap(66, 64), new Size(16, 16)));
            Assert.True(slicer.CanApplySafely(new Bitmap(64, 64), new Size(16, 16)));
        }

        [Fact]
        public void FilterFromFileToFileWritesTheFilteredImage()
        {
            // Appending .png to the created temporary names gives two paths that do not exist yet.
            string src = Path.GetTempFileName() + ".png", dest = Path.GetTempFileName() + ".png";
            Bitmap source = Images.Random(20, 12);
            source.Save(src);
            BaseConvolutionFilter filter = new BaseConvolutionFilter(Images.Gaussian, 16, 0, BorderFill.MirrorFill);
            ConvFilterArgs init = null;
            // Init is captured to check that a file-to-file run reports the filter's own fill
            // method.
            filter.Init += (sender, args) => init = args;

            filter.Filter(src, dest);

            Assert.Equal(BorderFill.MirrorFill, init.FillMethod);
            // The expected picture is filtered from the source as read back from disk, so both
            // sides start from the same decoded pixels.
            using (Bitmap written = new Bitmap(dest))
                Images.AssertSame((Bitmap)filter.Filter(new Bitmap(src)), written);
        }
    }
}

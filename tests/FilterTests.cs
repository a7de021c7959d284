using System.Drawing;
using System.IO;
using Aneka.Examples.Imaging.Filters;
using Xunit;

namespace Convolution.Tests
{
    public class FilterTests
    {
        // Slices that leave remainders (70 = 4*16 + 6, 50 = 3*16 + 2) use every edge loop of the
        // slicer and the joiner's short last column and row; the wide kernel, its two sides.
        [Theory]
        [InlineData(BorderFill.ZeroFill)]
        [InlineData(BorderFill.MirrorFill)]
        [InlineData(BorderFill.StretchFill)]
        public void SlicedRunJoinsToTheClassicResult(BorderFill fill)
        {
            foreach (int[,] kernel in new[] { Images.Gaussian, Images.Wide })
            foreach (Size size in new[] { new Size(64, 64), new Size(70, 50) })
            {
                Bitmap source = Images.Random(size.Width, size.Height);
                Bitmap classic = (Bitmap)new BaseConvolutionFilter(kernel, 16, 0, fill).Filter(source);
                ThreadedRBConvolutionFilter threaded = new ThreadedRBConvolutionFilter(new Size(16, 16));
                threaded.Kernel = kernel;
                threaded.Norm = 16;
                threaded.FillMethod = fill;
                Images.AssertSame(classic, (Bitmap)threaded.Filter(source));
            }
        }

        [Fact]
        public void CanApplySafelyRefusesARemainderNoWiderThanHalfTheKernel()
        {
            ConvolutionSlicer slicer = ConvToolsFactory.CreateFactory(0).CreateSlicer(new Size(3, 3), BorderFill.ZeroFill);
            Assert.False(slicer.CanApplySafely(new Bitmap(65, 64), new Size(16, 16)));
            Assert.False(slicer.CanApplySafely(new Bitmap(64, 65), new Size(16, 16)));
            Assert.True(slicer.CanApplySafely(new Bitmap(66, 64), new Size(16, 16)));
            Assert.True(slicer.CanApplySafely(new Bitmap(64, 64), new Size(16, 16)));
        }

        [Fact]
        public void FilterFromFileToFileWritesTheFilteredImage()
        {
            string src = Path.GetTempFileName() + ".png", dest = Path.GetTempFileName() + ".png";
            Bitmap source = Images.Random(20, 12);
            source.Save(src);
            BaseConvolutionFilter filter = new BaseConvolutionFilter(Images.Gaussian, 16, 0, BorderFill.MirrorFill);
            ConvFilterArgs init = null;
            filter.Init += (sender, args) => init = args;

            filter.Filter(src, dest);

            Assert.Equal(BorderFill.MirrorFill, init.FillMethod);
            using (Bitmap written = new Bitmap(dest))
                Images.AssertSame((Bitmap)filter.Filter(new Bitmap(src)), written);
        }
    }
}

using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Aneka.Examples.Imaging.Filters
{
    /// <summary>
    /// Sequential convolution front end; the actual work is delegated to a filter built by the
    /// pixel-format factory.
    /// </summary>
    public class BaseConvolutionFilter : BaseMatrixFilter, IConvolutionFilter
    {
        /// <summary>
        /// bExecuting is true only while DoBitmapConvolution runs inner.Filter; Stop forwards to
        /// inner only then.
        /// </summary>
        protected bool bExecuting;
        protected bool bStopped;
        protected BorderFill fillMethod;
        protected ConvToolsFactory factory;
        protected IConvolutionFilter inner;

        /// <summary>
        ///     The strategy used to fill empty pixel areas.(that might be create due to the application of a
        ///     convolution filter)
        /// </summary>

        public virtual BorderFill FillMethod
        {
            get { return fillMethod; }
            set { fillMethod = value; }
        }

        #region IConvolutionFilter Members

        /// <summary>
        ///     Indicates whether the filter works on an already extended slice
        /// </summary>
        public virtual bool IsSliceFilter
        {
            // The base filter works on whole images and extends borders itself, so it never
            // reports itself as a slice filter.
            get { return false; }
        }

        /// <summary>
        ///     An event that signals that a filter should initialize
        /// </summary>
        public virtual event EventHandler<ConvFilterArgs> Init;

        /// <summary>
        ///     A constructor of a convolution filter that takes in as parameters the used kernel matrix, the redistribution factor
        ///     and the BorderFill state
        /// </summary>
        /// <param name="kernel">The matrix of weights to be used in convolution transormation</param>
        /// <param name="norm">The normalisation factor of the kernel</param>
        /// <param name="fillMethod">The fill sstrategy to be used in transformation</param>
        public BaseConvolutionFilter(int[,] kernel, int norm, int offset, BorderFill fillMethod)
            : base(kernel, norm, offset)
        {
            this.fillMethod = fillMethod;
        }

        /// <summary>
        ///     A default constructor for a convolutionfilter, that takes a matrix of weights, a normalising value and the offset
        /// </summary>
        /// <param name="kernel">The matrix of weights to be used in the Transformation</param>
        /// <param name="norm">The normalisation factor of the kernel</param>
        /// <param name="offset">The offset to be used to reduce pixel distortion</param>
        public BaseConvolutionFilter(int[,] kernel, int norm, int offset) : base(kernel, norm, offset)
        {
            // Without an explicit fill method, missing border pixels are filled by ZeroFill.
            this.fillMethod = BorderFill.ZeroFill;
        }

        /// <summary>
        ///     A constructor of a Convolution filter that takes no paraameters
        /// </summary>
        public BaseConvolutionFilter()
        {
            this.fillMethod = BorderFill.ZeroFill;
        }


        /// <summary>
        ///     The default implementatino of filter, based on the sequential bitmap convolution
        /// </summary>
        /// <param name="source">The source image to be filtered</param>
        /// <returns>The filtered image</returns>
        public override Image Filter(Image source)
        {
            // load the source bitmap
            Bitmap sourceBitmap = source is Bitmap ? source as Bitmap : new Bitmap(source);

            //create a convolution tools factory based on the bitmap format
            this.factory = ConvToolsFactory.CreateFactory(sourceBitmap.PixelFormat);
            // The factory must be created before DoBitmapConvolution, which uses it to build the
            // inner filter.
            Bitmap result = DoBitmapConvolution(sourceBitmap);
            // A copy made here from an image that is not a Bitmap is released once filtered.
            if (sourceBitmap != source)
                sourceBitmap.Dispose();
            return result;
        }

        #endregion

        /// <summary>
        ///     A method used to filter an image by convolution
        /// </summary>
        /// <param name="srcImagePath">The source Image path</param>
        /// <param name="destImagePath">The resulting image file name </param>
        public override void Filter(string srcImagePath, string destImagePath)
        {
            // inform filters that they should initialize themeselves
            if (this.Init != null)
                this.Init(this, new ConvFilterArgs(this.fillMethod));

            // Init is raised before loading, so handlers see the fill method but not the bitmap.
            // Both bitmaps are disposed even when convolution or saving throws.
            using (Bitmap bmp = new Bitmap(srcImagePath))
            {
                this.factory = ConvToolsFactory.CreateFactory(bmp.PixelFormat);
                using (Bitmap target = this.DoBitmapConvolution(bmp))
                    target.Save(destImagePath);
            }
        }

        /// <summary>
        ///     A method used to do the convolution of a bitmap
        /// </summary>
        /// <param name="bmp">The source bitmap to be filtered</param>
        /// <returns>The  result bitmap (filtered bitmap)</returns>
        protected virtual Bitmap DoBitmapConvolution(Bitmap bmp)
        {
            // A new inner filter is made on each call, so a Stop issued against an earlier run
            // does not carry over.
            inner = factory.CreateFilter(kernel, norm, offset, fillMethod);
            bExecuting = true;
            Image img = inner.Filter(bmp);
            bExecuting = false;

            // return the convolved image
            return (img as Bitmap);
        }

        /// <summary>
        ///     A method public method used to stop the current task in progress
        /// </summary>
        public virtual void Stop()
        {
            if (bExecuting)
            {
                // Stop is ignored when nothing is executing; afterwards bStopped records that the
                // run was interrupted.
                inner.Stop();
                bExecuting = false;
                bStopped = true;
            }
        }
    }
}

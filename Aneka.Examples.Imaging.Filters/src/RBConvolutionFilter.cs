/*
 * Region-based convolution: the source bitmap is cut into slices of a set size, each slice is
 * convolved by a subclass, and the results are joined into one image of the source size.
 * DoBitmapConvolution runs those steps in order, resetting the error list and timing statistics
 * first, while subclasses report each finished slice through SignalFinished and AddElapsedTime. A
 * run yields null when any slice failed, NoJoin is set, or the filter was stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Aneka.Examples.Imaging.Filters
{
    /// <summary>
    /// The chosen value is handed to the slicer factory together with the kernel size.
    /// </summary>
    public enum BorderFill { ZeroFill, MirrorFill, StretchFill }
    public delegate void RBCWorkerEventHandler(object sender, RBCWorkerEventArgs args);

    public abstract class RBConvolutionFilter : BaseConvolutionFilter
    {
        /// <summary>
        /// Null until the first run, then cleared rather than replaced, so the list returned by
        /// Errors is the same object across runs.
        /// </summary>
        protected List<RBCErrorDescriptor> errors;
        protected TimeSpan minElapsedTime;
        protected TimeSpan maxElapsedTime;
        protected TimeSpan avgElapsedTime;
        protected Size slice;
        protected bool bNoJoin;

        protected bool bError = false;

        protected RBConvolutionFilter() { }

        protected RBConvolutionFilter(Size slice)
        {
            this.slice = slice;
        }

        protected override Bitmap DoBitmapConvolution(Bitmap source)
        {
            if (errors == null)
                errors = new List<RBCErrorDescriptor>();
            else
                errors.Clear();
            bError = false;
            // The same kernel size goes to both slicer and joiner so they work from matching
            // dimensions.
            Size k = new Size(kernel.GetLength(0), kernel.GetLength(1));
            ConvolutionSlicer slicer = factory.CreateSlicer(k, fillMethod);
            Bitmap[] slices = slicer.Slice(source, slice);
            if (Init != null)
                Init(this, new RBConvFilterArgs(fillMethod, slices.Length, slice));
            // Min starts at MaxValue and max at MinValue so the first reported slice sets both;
            // avg holds a running sum until the subclass divides it by the slice count.
            minElapsedTime = TimeSpan.MaxValue;
            maxElapsedTime = TimeSpan.MinValue;
            avgElapsedTime = TimeSpan.Zero;
            Bitmap[] results = DoSlicesConvolution(slices);
            if (!(bError || bNoJoin || bStopped))
            {
                ConvolutionJoiner joiner = factory.CreateJoiner(k, source.Size);
                return joiner.Join(results);
            }
            return null;
        }

        protected abstract Bitmap[] DoSlicesConvolution(Bitmap[] slices);

        /// <summary>
        /// Raises SliceFinished for one slice; the threaded subclass calls it while holding its
        /// lock, so handlers run one at a time.
        /// </summary>
        protected void SignalFinished(RBCWorkerEventArgs args)
        {
            if (SliceFinished != null)
                SliceFinished(this, args);
        }

        /// <summary>
        /// Takes one tile's time into the min and max and the running total, which becomes the
        /// mean only once all tiles have reported. Callers hold their own lock.
        /// </summary>
        protected void AddElapsedTime(TimeSpan elapsed)
        {
            if (elapsed < minElapsedTime)
                minElapsedTime = elapsed;
            if (elapsed > maxElapsedTime)
                maxElapsedTime = elapsed;
            avgElapsedTime = avgElapsedTime.Add(elapsed);
        }

        public IList<RBCErrorDescriptor> Errors
        {
            get { return errors; }
        }

        public TimeSpan MinElapsedTime
        {
            get { return minElapsedTime; }
        }

        public TimeSpan MaxElapsedTime
        {
            get { return maxElapsedTime; }
        }

        public TimeSpan AvgElapsedTime
        {
            get { return avgElapsedTime; }
        }

        public Size Slice
        {
            get { return slice; }
            set { slice = value; }
        }

        /// <summary>
        /// When true the slices are still convolved but no joined image is returned; per-slice
        /// results are then seen only in the SliceFinished arguments.
        /// </summary>
        public bool NoJoin
        {
            get { return bNoJoin; }
            set { bNoJoin = value; }
        }

        public override event EventHandler<ConvFilterArgs> Init;

        public event RBCWorkerEventHandler SliceFinished;
    }

    /// <summary>
    /// Init arguments: MaxSlices is the number of slices produced and SliceSize is the requested
    /// slice size.
    /// </summary>
    public class RBConvFilterArgs : ConvFilterArgs
    {
        protected int maxSlices;
        protected Size sliceSize;

        public int MaxSlices
        {
            get { return maxSlices; }
        }

        public Size SliceSize
        {
            get { return sliceSize; }
        }

        public RBConvFilterArgs(BorderFill fillMethod, int maxSlices, Size sliceSize)
            : base(fillMethod)
        {
            this.maxSlices = maxSlices;
            this.sliceSize = sliceSize;
        }
    }
}

using System;
using System.Drawing;

namespace Aneka.Examples.Imaging.Filters
{
    /// <summary>
    /// Serves as base class for all kernel-based filters.
    /// </summary>
    public abstract class BaseMatrixFilter : IMatrixFilter
    {
        /// <summary>
        /// Offset is stored here but never applied in this class; whatever Filter does with it is
        /// up to the subclass.
        /// </summary>
        protected int offset;
        protected Size size;
        protected int[,] kernel;
        protected int leftOverLap, rightOverLap, topOverLap, bottomOverLap;
        protected int norm = 1;

        #region IMatrixFilter Members
        /// <summary>
        /// offset to be added to the pixel component sum obtained in the filterinf process.
        /// </summary>
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// normalization value of the pixel's component sum that is obtained in the filtering process.
        /// thus, the pixel value will be replaced by the result of Abs(sum) / Norm where sum is the
        /// pixel's sum of component values.
        /// </summary>
        public virtual int Norm
        {
            get { return norm; }
            set
            {
                // Only zero is rejected, because the filtered sum is divided by Norm; negative
                // values are accepted.
                if (value == 0)
                {
                    throw new ArgumentException(
                        "Norm property cannot be set 0, it will cause a division by zero!");
                }
                norm = value;
            }

        }  
        /// <summary>
        /// the 2d array that represents the kernel of the filter
        /// </summary>
        public virtual int[,] Kernel
        {
            get
            {
                return kernel;
            }
            set
            {
                if (value == null)
                {
                    throw new InvalidOperationException("kernel cannot be null");
                }
                kernel = value;
                // Setting the kernel overwrites norm with the sum of absolute weights, so a Norm
                // set earlier is lost whenever the kernel changes.
                ComputeOverLaps();
            }

        }

        #endregion

        public BaseMatrixFilter()
        {
            // An empty kernel still goes through the setter, which gives zero overlaps and a norm
            // of 1.
            Kernel = new int[0, 0];
            norm = 1;
            offset = 0;
        }

        public BaseMatrixFilter(int[,] kernel, int norm, int offset)
        {
            // Kernel must be set before Norm, because the kernel setter recomputes norm and would
            // discard the value passed in.
            Kernel = kernel;
            Norm = norm;
            this.offset = offset;
        }
        
        #region IFilter Members

        public abstract Image Filter(Image source);
 
        public virtual void Filter(string srcImagePath, string destImagePath)
        {
            using (Image source = Image.FromFile(srcImagePath))
            using (Image dest = Filter(source))
                dest.Save(destImagePath);
        }

        #endregion

        protected void ComputeOverLaps()
        {
            // GetLength(0) is the width, so the kernel is indexed as [column, row], that is
            // [x, y].
            size = new Size(kernel.GetLength(0), kernel.GetLength(1));
            if (size.Height * size.Width > 0)
            {
                // For even sizes the left and top side take the extra pixel: width 4 gives left 2
                // and right 1, while width 3 gives 1 and 1.
                leftOverLap = size.Width / 2;
                rightOverLap = (size.Width - 1) / 2;
                topOverLap = size.Height / 2;
                bottomOverLap = (size.Height - 1) / 2;
                // Norm becomes the sum of absolute weights, so a kernel of {1,2,1} gives 4 and its
                // output stays in the input range.
                norm = 0;
                for (int i = 0; i < size.Width; i++)
                {
                    for (int j = 0; j < size.Height; j++)
                    {
                        norm += Math.Abs(kernel[i, j]);
                    }
                }
                // A kernel whose weights are all zero would otherwise give a zero divisor.
                if (norm == 0)
                {
                    norm = 1;
                }
            }
            else
            {
                leftOverLap = 0;
                topOverLap = 0;
                rightOverLap = 0;
                bottomOverLap = 0;
                norm = 1;
            }
        }
    }
}

using System;
using System.Drawing;

namespace Aneka.Examples.Imaging.Filters
{
    /// <summary>
    /// encapsulates errors - if any- caused during RBC 
    /// </summary>
    public class RBCErrorDescriptor
    {
        /// <summary>
        /// Id of the slice that generated the error.
        /// </summary>
        public int SliceId;

        /// <summary>
        /// exception caught
        /// </summary>
        public Exception Error;

        /// <summary>
        /// slicing image
        /// </summary>
        public Bitmap Slice;
      
    }
}

/*
 * Holds the kernel, Norm, Offset, tile size, border fill, filter name, grid choice and grid
 * connection as plain get/set properties. None of them are checked. Clone produces an independent
 * copy, so edits can be made and then kept or dropped. Only the kernel array is duplicated; the
 * Uri and the credential object stay shared between the copy and the original.
 */
using System;
using System.Drawing;

using Aneka.Examples.Imaging.Filters;
using Aneka.Security;

namespace Aneka.Examples.Imaging.Demo
{
    /// <summary>
    /// The filter and grid parameters edited by the settings dialog.
    /// </summary>
    public class ConvAppSettings : ICloneable
    {
        protected int[,] kernel;
        /// <summary>
        /// A new instance starts with Norm 1, while Offset and the other numbers start at 0.
        /// </summary>
        protected int norm = 1;
        protected int offset;
        /// <summary>
        /// Size.Empty, 0 by 0, until a slice size is set.
        /// </summary>
        protected Size slice;
        protected BorderFill fillMethod;
        protected string filterName;
        protected bool bCheckAneka;
        protected Uri manager;
        protected ICredential userCredentials;

        /// <summary>
        /// Gets and sets the array itself with no copy. Writing cells through the getter therefore
        /// changes this instance, and only Clone separates two instances.
        /// </summary>
        public int[,] Kernel
        {
            get { return kernel; }
            set { kernel = value; }
        }

        public int Norm
        {
            get { return norm; }
            set { norm = value; }
        }

        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public Size Slice
        {
            get { return slice; }
            set { slice = value; }
        }

        public BorderFill FillMethod
        {
            get { return fillMethod; }
            set { fillMethod = value; }
        }

        public string FilterName
        {
            get { return filterName; }
            set { filterName = value; }
        }

        public bool CheckAneka
        {
            get { return bCheckAneka; }
            set { bCheckAneka = value; }
        }

        public Uri Manager
        {
            get { return manager; }
            set { manager = value; }
        }

        public ICredential UserCredentials
        {
            get { return userCredentials; }
            set { userCredentials = value; }
        }

        /// <summary>
        /// A copy whose kernel is a copy too, so the settings dialog can change it without
        /// touching the original.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone keeps the runtime type, so the cast gives null only if this is not a
            // ConvAppSettings, which cannot happen here.
            ConvAppSettings copy = MemberwiseClone() as ConvAppSettings;
            if (kernel != null)
                copy.kernel = kernel.Clone() as int[,];
            return copy;
        }
    }
}

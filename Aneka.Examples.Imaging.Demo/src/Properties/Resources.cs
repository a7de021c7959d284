/*
 * Exposes named bitmaps from the assembly's embedded resource set. Each property asks a
 * ResourceManager, created on first use, for its name in the chosen Culture.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Aneka.Examples.Imaging.Demo.Properties
{
    /// <summary>
    /// The images in Resources.resx; all of them are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resources. Otherwise the GetObject calls
                // throw MissingManifestResourceException.
                if (resourceManager == null)
                    resourceManager = new ResourceManager("Aneka.Examples.Imaging.Demo.Properties.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        /// <summary>
        /// Null by default, and with null GetObject looks up resources for the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap IMG_NO_IMAGE_LOADED
        {
            // GetObject returns null for an unknown name, and the cast passes that null through.
            // An entry that is not a Bitmap makes the cast throw.
            get { return (Bitmap)ResourceManager.GetObject("IMG_NO_IMAGE_LOADED", Culture); }
        }

        internal static Bitmap IMG_RED_DOT
        {
            get { return (Bitmap)ResourceManager.GetObject("IMG_RED_DOT", Culture); }
        }

        internal static Bitmap IMG_GREEN_DOT
        {
            get { return (Bitmap)ResourceManager.GetObject("IMG_GREEN_DOT", Culture); }
        }

        internal static Bitmap IMG_STOP_DOT
        {
            get { return (Bitmap)ResourceManager.GetObject("IMG_STOP_DOT", Culture); }
        }

        internal static Bitmap IMG_ANEKA_LOGO
        {
            get { return (Bitmap)ResourceManager.GetObject("IMG_ANEKA_LOGO", Culture); }
        }

        internal static Bitmap prog
        {
            get { return (Bitmap)ResourceManager.GetObject("prog", Culture); }
        }
    }
}

/*
 * Carries one session of the main form in a single object: the settings, the run mode, the source
 * bitmap and its path, and the result bitmap and its save path. It also holds whether the result
 * is saved, whether a run is going, when that run started, and a last hash value. Every member is
 * a plain field behind a get/set pair, with no checks or notifications. Any consistency between
 * them, such as Running with StartTime, is up to whoever sets them.
 */
using System;
using System.Drawing;

namespace Aneka.Examples.Imaging.Demo
{
    /// <summary>
    /// What the main form works on: the settings, the mode, the pictures and the run's state.
    /// </summary>
    public class ConvAppState
    {
        /// <summary>
        /// Null until assigned; nothing here creates settings.
        /// </summary>
        protected ConvAppSettings settings;
        protected ConvolutionMode convMode;
        /// <summary>
        /// Only the reference is held, and replacing it does not dispose the bitmap set before.
        /// </summary>
        protected Bitmap originalBitmap;
        protected string originalBitmapPath;
        protected Bitmap resultBitmap;
        protected string resultBitmapSavePath;
        // Nothing to save before the first run ends, so the first Open asks nothing.
        protected bool bSaved = true;
        /// <summary>
        /// Starts false, so a fresh state shows no run.
        /// </summary>
        protected bool bRunning;
        /// <summary>
        /// DateTime.MinValue until a run sets it.
        /// </summary>
        protected DateTime startTime;
        /// <summary>
        /// Starts at 0 and is stored exactly as given.
        /// </summary>
        protected long lastHashValue;

        public ConvAppSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        public ConvolutionMode ConvMode
        {
            get { return convMode; }
            set { convMode = value; }
        }

        public Bitmap OriginalBitmap
        {
            get { return originalBitmap; }
            set { originalBitmap = value; }
        }

        public string OriginalBitmapPath
        {
            get { return originalBitmapPath; }
            set { originalBitmapPath = value; }
        }

        public Bitmap ResultBitmap
        {
            get { return resultBitmap; }
            set { resultBitmap = value; }
        }

        public string ResultBitmapSavePath
        {
            get { return resultBitmapSavePath; }
            set { resultBitmapSavePath = value; }
        }

        public bool Saved
        {
            get { return bSaved; }
            set { bSaved = value; }
        }

        public bool Running
        {
            get { return bRunning; }
            set { bRunning = value; }
        }

        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        public long LastHashValue
        {
            get { return lastHashValue; }
            set { lastHashValue = value; }
        }
    }
}

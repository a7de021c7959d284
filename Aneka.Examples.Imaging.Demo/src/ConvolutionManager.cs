using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Aneka.Entity;
using Aneka.Examples.Imaging.Filters;
using TaskProgressBar;

namespace Aneka.Examples.Imaging.Demo
{
    /// <summary>
    /// Runs the kernel of AppState.Settings over AppState.OriginalBitmap in AppState.ConvMode, on
    /// the calling thread, and tells how the run goes through its events.
    /// </summary>
    public class ConvolutionManager
    {
        protected TaskProgress taskProgress;
        protected ConvAppState appState;
        /// <summary>
        /// The filter of the run in progress, null when none is. Events from any other filter
        /// belong to a stopped run and are dropped.
        /// </summary>
        protected BaseConvolutionFilter filter;
        protected readonly object synchFlag = new object();
        protected int maxSlices;
        protected int currSlices;

        public event EventHandler<ConvFilterArgs> Init;
        public event RBCWorkerEventHandler SliceFinished;
        public event RBCWorkerEventHandler Finished;
        public event RBCWorkerEventHandler Failed;

        public ConvolutionManager(TaskProgress taskProgress)
        {
            this.taskProgress = taskProgress;
        }

        public ConvAppState AppState
        {
            get { return appState; }
            set { appState = value; }
        }

        public bool IsExecuting
        {
            get { lock (synchFlag) return filter != null; }
        }

        public int MaxSlices
        {
            get { return maxSlices; }
        }

        public int CurrSlices
        {
            get { return currSlices; }
        }

        /// <summary>
        /// Runs one filter with a new filter object, then raises Finished with the result or
        /// Failed with the errors, unless the run was stopped.
        /// </summary>
        public void DoConvolution()
        {
            ConvAppSettings settings = appState.Settings;
            Bitmap source = appState.OriginalBitmap;
            DateTime start = DateTime.Now;
            BaseConvolutionFilter run = CreateFilter(appState.ConvMode, settings);
            Bitmap result = null;
            IList<RBCErrorDescriptor> errors = null;
            lock (synchFlag)
            {
                filter = run;
            }
            try
            {
                RBConvolutionFilter sliced = run as RBConvolutionFilter;
                if (sliced == null)
                {
                    // The whole-image filter raises Init only when it filters a file.
                    OnInit(run, new ConvFilterArgs(settings.FillMethod));
                    result = run.Filter(source) as Bitmap;
                }
                else
                {
                    Size kernel = new Size(settings.Kernel.GetLength(0), settings.Kernel.GetLength(1));
                    ConvolutionSlicer slicer = ConvToolsFactory.CreateFactory(source.PixelFormat).CreateSlicer(kernel, settings.FillMethod);
                    if (!slicer.CanApplySafely(source, settings.Slice))
                    {
                        throw new InvalidOperationException(string.Format(
                            "Slices of {0}x{1} leave a last row or column of the {2}x{3} image no wider than half the kernel.",
                            settings.Slice.Width, settings.Slice.Height, source.Width, source.Height));
                    }
                    if (sliced is AnekaRBConvolutionFilter)
                        UpdateTaskProgress(taskProgress.clean);
                    result = sliced.Filter(source) as Bitmap;
                    errors = sliced.Errors;
                }
            }
            catch (Exception ex)
            {
                result = null;
                errors = new List<RBCErrorDescriptor>();
                errors.Add(new RBCErrorDescriptor() { SliceId = -1, Error = ex });
            }

            lock (synchFlag)
            {
                // Stopped: MainForm has already shown the run as stopped.
                if (filter != run)
                    return;
                filter = null;
            }
            TimeSpan elapsed = DateTime.Now.Subtract(start);
            if (result != null)
            {
                if (Finished != null)
                    Finished(this, new RBCWorkerEventArgs(0, settings.Kernel, source, result, start, elapsed, false));
            }
            else if (Failed != null)
            {
                Failed(this, new RBCWorkerEventArgs(0, settings.Kernel, source, errors, start, elapsed, false));
            }
        }

        /// <summary>
        /// Returns at once: the filter is stopped on the thread pool, because the threaded
        /// filter's Stop waits for the lock that its finish handler holds while the form draws a
        /// slice. No Finished or Failed follows for the stopped run.
        /// </summary>
        public void Stop()
        {
            BaseConvolutionFilter run;
            lock (synchFlag)
            {
                run = filter;
                filter = null;
            }
            if (run != null)
                ThreadPool.QueueUserWorkItem(delegate { run.Stop(); });
        }

        protected BaseConvolutionFilter CreateFilter(ConvolutionMode mode, ConvAppSettings settings)
        {
            RBConvolutionFilter sliced = null;
            if (mode == ConvolutionMode.Threaded)
            {
                sliced = new ThreadedRBConvolutionFilter(settings.Slice);
            }
            else if (mode == ConvolutionMode.Aneka)
            {
                AnekaRBConvolutionFilter aneka = new AnekaRBConvolutionFilter(settings.Slice, settings.Manager, settings.UserCredentials);
                aneka.TaskReported += OnTaskReported;
                sliced = aneka;
            }
            if (sliced != null)
                sliced.SliceFinished += OnSliceFinished;
            BaseConvolutionFilter run = sliced ?? new BaseConvolutionFilter();
            run.Kernel = settings.Kernel;
            run.Norm = settings.Norm;
            run.Offset = settings.Offset;
            run.FillMethod = settings.FillMethod;
            run.Init += OnInit;
            return run;
        }

        private void OnInit(object sender, ConvFilterArgs args)
        {
            RBConvFilterArgs rbArgs = args as RBConvFilterArgs;
            lock (synchFlag)
            {
                if (sender != filter)
                    return;
                if (rbArgs != null)
                {
                    maxSlices = rbArgs.MaxSlices;
                    currSlices = 0;
                }
            }
            if (Init != null)
                Init(this, args);
        }

        /// <summary>
        /// Counts the task on its node's "Completed" or "Failed" bar, out of the run's slices.
        /// </summary>
        private void OnTaskReported(object sender, TaskEventArgs args)
        {
            int total;
            lock (synchFlag)
            {
                if (sender != filter)
                    return;
                total = maxSlices;
            }
            UpdateTaskProgress(delegate
            {
                taskProgress.addNode(args.Node);
                taskProgress.addBarToNode(args.Node, "Completed", Color.Green);
                taskProgress.addBarToNode(args.Node, "Failed", Color.Red);
                taskProgress.addBarValue(args.Node, args.Error == null ? "Completed" : "Failed", total);
            });
        }

        /// <summary>
        /// Changes the window on its own thread once it has one; before that, one change at a
        /// time on the caller's.
        /// </summary>
        private void UpdateTaskProgress(MethodInvoker update)
        {
            if (taskProgress.IsHandleCreated)
                taskProgress.Invoke(update);
            else
                lock (taskProgress)
                    update();
        }

        private void OnSliceFinished(object sender, RBCWorkerEventArgs args)
        {
            lock (synchFlag)
            {
                if (sender != filter)
                    return;
                currSlices++;
            }
            if (SliceFinished != null)
                SliceFinished(this, args);
        }
    }
}

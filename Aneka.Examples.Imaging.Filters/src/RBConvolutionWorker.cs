using System;
using System.Collections.Generic;
using System.Drawing;

namespace Aneka.Examples.Imaging.Filters
{
    /// <summary>
    /// Runs a convolution filter on a source image and records
    /// the start time and the elapsed time of the run.
    /// </summary>
    public class RBConvolutionWorker
    {
        protected IConvolutionFilter filter;
        protected Image source;
        protected Image result;
        protected bool bExecuting;
        protected bool bInterrupted;
        /// <summary>
        /// MaxValue marks a worker that has not started yet.
        /// </summary>
        protected DateTime startTime = DateTime.MaxValue;
        protected TimeSpan elapsedTime = TimeSpan.Zero;
        protected int id = 0;

        public DateTime StartTime
        {
            get { return startTime; }
        }

        public TimeSpan ElapsedTime
        {
            get { return elapsedTime; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// filter to use
        /// </summary>
        public virtual IConvolutionFilter Filter
        {
            get { return filter; }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException("filter cannot be null");
                filter = value; 
            }
        }

        /// <summary>
        /// source whose convolution filter must be computed
        /// </summary>
        public virtual Image Source
        {
            get { return source; }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException("Source bitmap cannot be null");
                source = value; 
            }
        }

        /// <summary>
        /// result of convolution
        /// </summary>
        public virtual Image Result
        {
            get { return result; }
        }

        /// <summary>
        /// this value expresses wether the worker is busy
        /// </summary>
        public bool IsExecuting
        {
            get { return bExecuting; }
        }

        public bool Stopped
        {
            get { return bInterrupted; }
        }

        public RBConvolutionWorker(IConvolutionFilter filter)
        {
            Filter = filter;
        }

        public RBConvolutionWorker(IConvolutionFilter filter, int id)
        {
            Filter = filter;
            this.id = id;
        }

        /// <summary>
        /// Executes filtering of source image using the specified Filter
        /// </summary>
        public virtual void Execute()
        {
            startTime = DateTime.Now;
            bExecuting = true;
            try
            {
                // The result is null whenever the filter returns something other than a Bitmap.
                result = filter.Filter(source) as Bitmap;
            }
            finally
            {
                // Also when Filter throws: the worker is no longer busy and the time is taken.
                bExecuting = false;
                elapsedTime = DateTime.Now.Subtract(startTime);
            }

        }

        public virtual void Stop()
        {
            // Stop has an effect only while Execute is running; calling it before or after leaves
            // Stopped false.
            if (bExecuting)
            {
                filter.Stop();
                bExecuting = false;
                // Stopped is set only when a running filter is actually interrupted.
                bInterrupted = true;
            }
        }

    }

    /// <summary>
    /// provides information on the results of Worker work.
    /// </summary>
    public class RBCWorkerEventArgs
    {
        protected int[,] kernel;
        protected Bitmap source;
        protected Bitmap result;
        protected DateTime startTime;
        protected TimeSpan elapsedTime;
        protected int id;
        protected IList<RBCErrorDescriptor> errors;
        protected bool bStopped;

        public int[,] Kernel
        {
            get { return kernel; }

        }

        /// <summary>
        /// Source bitmap that has been filtered by the worker
        /// </summary>
        public Bitmap Source
        {
            get { return source; }
        }

        /// <summary>
        /// the result of Source bitmap filtration by workr
        /// </summary>
        public Bitmap Result
        {
            get { return result; }
        }

        public DateTime StartTime
        {
            get { return startTime; }
        }

        public TimeSpan ElapsedTime
        {
            get { return elapsedTime; }
        }

        public int Id
        {
            get { return id; }
        }

        /// <summary>
        /// List of errors 
        /// </summary>
        public IList<RBCErrorDescriptor> Errors
        {
            get { return errors; }
        }

        /// <summary>
        /// is true if worker received a stop signal
        /// </summary>
        public bool Stopped
        {
            get { return bStopped; }
        }


        public RBCWorkerEventArgs(
                int id,
                int[,] kernel, 
                Bitmap source,
                Bitmap result,
                DateTime startTime, 
                TimeSpan elapsedTime,
                bool bStopped
            )
        {
            this.kernel = kernel;
            this.source = source;
            this.result = result;
            this.startTime = startTime;
            this.elapsedTime = elapsedTime;
            this.id = id;
            // On success the error list is empty rather than null, so callers can enumerate it
            // without a check.
            this.errors = new List<RBCErrorDescriptor>();
            this.bStopped = bStopped;
        }

        public RBCWorkerEventArgs(
                int id,
                int[,] kernel,
                Bitmap source,
                IList<RBCErrorDescriptor> errors,
                DateTime startTime,
                TimeSpan elapsedTime,
                bool bStopped
            )
        {
            // This overload leaves result null; it describes a run that failed with the given
            // errors.
            this.kernel = kernel;
            this.source = source;
            this.startTime = startTime;
            this.elapsedTime = elapsedTime;
            this.id = id;
            this.errors = errors;
            this.bStopped = bStopped;
        }   
      

    }

    /// <summary>
    /// This class overides behaviour of convolution worker
    /// so that it can be called asynchrnonously by a threadpool
    /// </summary>
    public class AsyncRBConvolutionWorker : RBConvolutionWorker
    {
        /// <summary>
        /// This flag is separate from the base flag, so a Stop received before the run starts still
        /// prevents execution.
        /// </summary>
        protected bool bStopped;
        public event RBCWorkerEventHandler Finished;

        public AsyncRBConvolutionWorker(IConvolutionFilter filter)
            :base(filter)
        {
            this.bStopped = false;
        }

        public AsyncRBConvolutionWorker(IConvolutionFilter filter, int id)
            : base(filter, id)
        {
            this.bStopped = false;
        }

        /// <summary>
        /// The signature matches a WaitCallback, so the worker can be queued on the thread pool;
        /// state is ignored.
        /// </summary>
        public void ExecuteCallBack(object state)
        {
            // An exception from the filter must not escape on the thread pool, where it would end
            // the process: Finished is raised with it as the slice's error instead.
            Exception error = null;
            try
            {
                this.Execute();
            }
            catch (Exception ex)
            {
                error = ex;
            }
            // Read once, as Stop may detach the handler meanwhile.
            RBCWorkerEventHandler finished = Finished;
            if (finished != null)
            {
                // The stopped flag passed here is this class's own, which is true even when Stop
                // was called before the run began.
                RBCWorkerEventArgs args = new RBCWorkerEventArgs(
                        this.id,
                        filter.Kernel,
                        source as Bitmap,
                        result as Bitmap,
                        this.startTime,
                        this.elapsedTime,
                        this.bStopped
                    );
                if (error != null)
                    args.Errors.Add(new RBCErrorDescriptor() { SliceId = this.id, Error = error, Slice = source as Bitmap });
                finished(this, args);
            }
        }

        public override void Execute()
        {
            // A worker stopped before it was scheduled returns at once, leaving Result null and
            // the timing unset.
            if (!this.bStopped)
            {
                base.Execute();
            }
        }

        public override void Stop()
        {
            // The flag is set before calling the base, so it holds even when the base ignores the
            // call because nothing is running.
            this.bStopped = true;
            base.Stop();
        }
    }

}

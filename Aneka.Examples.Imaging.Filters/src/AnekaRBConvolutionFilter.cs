using System;
using System.Drawing;
using System.Threading;

using Aneka.Entity;
using Aneka.Security;

namespace Aneka.Examples.Imaging.Filters
{
    /// <summary>
    /// Sends one task per tile to the grid and waits until every task has reported or Stop is
    /// called.
    /// </summary>
    public class AnekaRBConvolutionFilter : RBConvolutionFilter
    {
        protected Uri manager;
        protected ICredential credentials;
        protected GridClient client;
        protected Bitmap[] results;
        protected int tasksLeft;
        protected readonly object synchFlag = new object();
        protected ManualResetEvent finishEvent = new ManualResetEvent(false);

        /// <summary>
        /// Raised for every task that finished or failed, with the node that ran it.
        /// </summary>
        public event EventHandler<TaskEventArgs> TaskReported;

        public AnekaRBConvolutionFilter(Size slice, Uri manager, ICredential credentials)
            : base(slice)
        {
            this.manager = manager;
            this.credentials = credentials;
        }

        protected override Bitmap[] DoSlicesConvolution(Bitmap[] slices)
        {
            results = new Bitmap[slices.Length];
            tasksLeft = slices.Length;
            lock (synchFlag)
            {
                if (bStopped)
                    return results;
                client = new GridClient(manager, credentials);
            }
            client.TaskFinished += Task_Finished;
            client.TaskFailed += Task_Failed;
            for (int i = 0; i < slices.Length; i++)
            {
                // As in the threaded filter, every tile gets its own filter over a copy of the
                // kernel.
                IConvolutionFilter sliceFilter = factory.CreateSliceFilter(kernel.Clone() as int[,], norm, offset);
                client.Submit(new SliceTask(sliceFilter) { Source = slices[i], Id = i });
            }
            if (slices.Length > 0)
                finishEvent.WaitOne();
            return results;
        }

        private void Task_Finished(object sender, TaskEventArgs e)
        {
            SliceTask task = (SliceTask)e.Task;
            RBCWorkerEventArgs args = new RBCWorkerEventArgs(task.Id, task.Filter.Kernel, task.Source as Bitmap,
                task.Result as Bitmap, task.StartTime, task.ElapsedTime, false);
            lock (synchFlag)
            {
                results[task.Id] = args.Result;
                AddElapsedTime(args.ElapsedTime);
            }
            if (TaskReported != null)
                TaskReported(this, e);
            SignalFinished(args);
            CountDown();
        }

        private void Task_Failed(object sender, TaskEventArgs e)
        {
            SliceTask task = (SliceTask)e.Task;
            lock (synchFlag)
            {
                errors.Add(new RBCErrorDescriptor() { SliceId = task.Id, Error = e.Error, Slice = task.Source as Bitmap });
                bError = true;
            }
            if (TaskReported != null)
                TaskReported(this, e);
            CountDown();
        }

        private void CountDown()
        {
            lock (synchFlag)
            {
                if (--tasksLeft == 0)
                {
                    avgElapsedTime = new TimeSpan(avgElapsedTime.Ticks / results.Length);
                    finishEvent.Set();
                }
            }
        }

        /// <summary>
        /// Returns at once: the grid drops the tasks not yet run, and the waiting caller is
        /// released.
        /// </summary>
        public override void Stop()
        {
            lock (synchFlag)
            {
                bStopped = true;
                if (client != null)
                    client.Stop();
            }
            finishEvent.Set();
            bExecuting = false;
        }

        /// <summary>
        /// A tile's convolution as a grid task.
        /// </summary>
        protected class SliceTask : RBConvolutionWorker, ITask
        {
            public SliceTask(IConvolutionFilter filter) : base(filter) { }
        }
    }
}

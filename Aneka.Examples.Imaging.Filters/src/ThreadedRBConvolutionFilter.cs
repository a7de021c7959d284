/*
 * Runs each slice on a thread-pool thread and blocks the calling thread until every queued slice
 * has reported or Stop is called. Each worker gets its own slice filter built from a copy of the
 * kernel and reports through Finished, whose handler stores the result at the slice's index,
 * merges errors and timings, and signals the waiting thread after the last report. synchFlag
 * guards the counter, result array, error list and worker list across those threads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace Aneka.Examples.Imaging.Filters
{
    public class ThreadedRBConvolutionFilter : RBConvolutionFilter
    {
        protected List<AsyncRBConvolutionWorker> workers;
        /// <summary>
        /// Auto-reset: one Set releases the single WaitOne in DoSlicesConvolution and the event
        /// closes again.
        /// </summary>
        protected AutoResetEvent finishEvent = new AutoResetEvent(false);

        public object synchFlag = new object();

        protected Bitmap[] results;
        protected int workersLeft = 0;

        public ThreadedRBConvolutionFilter() { }

        public ThreadedRBConvolutionFilter(Size slice)
            : base(slice) { }

        protected override Bitmap[] DoSlicesConvolution(Bitmap[] slices)
        {
            workersLeft = slices.Length;
            results = new Bitmap[slices.Length];
            // A signal or a stop left from an earlier run of this filter must not end this one.
            finishEvent.Reset();
            bStopped = false;
            workers = new List<AsyncRBConvolutionWorker>(slices.Length);
            for (int i = 0; i < slices.Length; i++)
            {
                // The kernel is cloned so each worker is given its own copy rather than sharing
                // one array.
                IConvolutionFilter sliceFilter = factory.CreateSliceFilter(kernel.Clone() as int[,], norm, offset);
                AsyncRBConvolutionWorker worker = new AsyncRBConvolutionWorker(sliceFilter)
                {
                    Source = slices[i],
                    Id = i
                };
                worker.Finished += ThreadWorker_Finished;
                bool ok = ThreadPool.QueueUserWorkItem(new WaitCallback(worker.ExecuteCallBack));
                // A slice that could not be queued will never report, so it is taken off the count
                // the waiting thread depends on.
                if (!ok)
                    lock (synchFlag)
                        workersLeft--;
                else lock (synchFlag)
                        workers.Add(worker);
            }
            finishEvent.WaitOne();
            return results;
        }

        private void ThreadWorker_Finished(object sender, RBCWorkerEventArgs args)
        {
            lock (synchFlag)
            {
                // Stored by slice Id, so results keep slice order whatever order the threads
                // finish in.
                results[args.Id] = args.Result;
                workersLeft--;
                // A failed slice fails the run, which then returns no joined image.
                if (args.Errors.Count > 0)
                {
                    errors.AddRange(args.Errors);
                    bError = true;
                }

                AddElapsedTime(args.ElapsedTime);

                SignalFinished(args);

                if (workersLeft == 0)
                {
                    // The summed time is divided by the slice count: four slices totalling 800 ms
                    // give an average of 200 ms.
                    long ticks = avgElapsedTime.Ticks / results.Length;
                    avgElapsedTime = new TimeSpan(ticks);
                    finishEvent.Set();
                }
            }
        }

        public override void Stop()
        {
            lock (synchFlag)
            {
                bStopped = true;
                if (workers != null)
                {
                    foreach (AsyncRBConvolutionWorker worker in workers)
                    {
                        // Stopped workers report no more, so they cannot count against a later run.
                        worker.Finished -= ThreadWorker_Finished;
                        worker.Stop();
                    }
                    // Releases DoSlicesConvolution before the workers finish; DoBitmapConvolution
                    // then sees bStopped and returns null.
                    finishEvent.Set();
                }
            }
            bExecuting = false;
        }
    }
}

// Stand-in for the grid (its manager and worker nodes), a server that commands other machines and
// is not rebuilt here: the client checks that it has a manager and credentials, then runs every
// task on this machine and reports it as run by this machine's node.
using System;
using System.Threading;
using Aneka.Security;

namespace Aneka.Entity
{
    /// <summary>
    /// Work that a grid node runs.
    /// </summary>
    public interface ITask
    {
        void Execute();
    }

    public class TaskEventArgs : EventArgs
    {
        public TaskEventArgs(ITask task, string node, Exception error)
        {
            Task = task;
            Node = node;
            Error = error;
        }

        public ITask Task { get; private set; }
        /// <summary>
        /// The node that ran the task.
        /// </summary>
        public string Node { get; private set; }
        /// <summary>
        /// What made the task fail; null when it finished.
        /// </summary>
        public Exception Error { get; private set; }
    }

    public class GridClient
    {
        private readonly Uri manager;
        private bool stopped;

        public event EventHandler<TaskEventArgs> TaskFinished;
        public event EventHandler<TaskEventArgs> TaskFailed;

        public GridClient(Uri manager, ICredential credentials)
        {
            if (manager == null)
                throw new ArgumentNullException("manager", "No grid manager is set.");
            if (credentials == null)
                throw new ArgumentNullException("credentials", "No credentials for the grid manager.");
            this.manager = manager;
            Logger.Log(LogLevel.Info, "GridClient", ".ctor",
                string.Format("Connected to {0} as {1}.", manager, credentials.Username), null);
        }

        /// <summary>
        /// Queues the task; it runs on this machine unless Stop comes first.
        /// </summary>
        public void Submit(ITask task)
        {
            ThreadPool.QueueUserWorkItem(delegate { Run(task); });
        }

        /// <summary>
        /// Tasks not yet run are dropped; running ones still report.
        /// </summary>
        public void Stop()
        {
            stopped = true;
            Logger.Log(LogLevel.Info, "GridClient", "Stop", string.Format("Stopped the tasks on {0}.", manager), null);
        }

        private void Run(ITask task)
        {
            if (stopped)
                return;
            string node = Environment.MachineName;
            Exception error = null;
            try
            {
                task.Execute();
            }
            catch (Exception ex)
            {
                error = ex;
            }
            EventHandler<TaskEventArgs> handler = error == null ? TaskFinished : TaskFailed;
            if (error == null)
                Logger.Log(LogLevel.Debug, "GridClient", "Run", string.Format("Task finished on {0}.", node), null);
            else
                Logger.Log(LogLevel.Warn, "GridClient", "Run", string.Format("Task failed on {0}.", node), error);
            if (handler != null)
                handler(this, new TaskEventArgs(task, node, error));
        }
    }
}

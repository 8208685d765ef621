/*
 * Wraps a Task<string> behind ITaskString, forwarding status, waiting and the result to the task.
 */
using System;
using System.Threading.Tasks;

namespace Warehouse
{
    public class TaskString : ITaskString
    {
        internal TaskString()
        {}

        internal TaskString(Task<string> task)
        {
            Task = task;
        }

        internal Task<string> Task { get; set; }

        /// <summary>
        /// With no task, the flags report false, Id gives -1 and Result gives an empty string.
        /// </summary>
        public bool IsCanceled => Task != null && Task.IsCanceled;

        public bool IsCompleted => Task != null && Task.IsCompleted;

        public bool IsFaulted => Task != null && Task.IsFaulted;

        public int Id => Task?.Id ?? -1;

        /// <summary>
        /// Task.Result blocks until the read finishes and rethrows a fault as AggregateException.
        /// </summary>
        public string Result => Task != null ? Task.Result : string.Empty;

        /// <summary>
        /// Returns the task itself, which implements IAsyncResult, so callers can wait on its
        /// handle or pass it to other IAsyncResult code.
        /// </summary>
        public IAsyncResult GetTask()
        {
            return Task;
        }

        public string GetStatus()
        {
            return Task.Status.ToString();
        }

        public void RunSynchronously()
        {
            Task.RunSynchronously();
        }

        public void Start()
        {
            Task.Start();
        }

        public bool Wait(int millisecondsTimeout)
        {
            return Task.Wait(millisecondsTimeout);
        }
    }
}

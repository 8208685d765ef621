/*
 * Wraps a Task<Stream> behind ITaskStream so callers get a byte array instead of a live stream,
 * with status and waiting forwarded to the task.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Warehouse
{
    public class TaskStream : ITaskStream
    {
        internal TaskStream()
        {}

        internal TaskStream(Task<Stream> task)
        {
            Task = task;
        }
        
        internal Task<Stream> Task { get; set; }

        /// <summary>
        /// When there is no task yet, these flags report false rather than throwing.
        /// </summary>
        public bool IsCanceled => Task != null && Task.IsCanceled;

        public bool IsCompleted => Task != null && Task.IsCompleted;

        public bool IsFaulted => Task != null && Task.IsFaulted;

        /// <summary>
        /// -1 marks a wrapper created without a task.
        /// </summary>
        public int Id => Task?.Id ?? -1;

        private byte[] _result;

        /// <summary>
        /// The stream is read once and closed; later reads get the same bytes.
        /// </summary>
        public byte[] Result
        {
            get
            {
                // Caches after the first successful read. An empty stream still yields a non-null
                // empty array, so that result is cached too.
                if (_result != null) return _result;
                using (var memoryStream = new MemoryStream())
                using (var stream = Task.Result)
                {
                    stream.CopyTo(memoryStream, 32768);
                    return _result = memoryStream.ToArray();
                }
            }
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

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

        public bool IsCanceled => Task != null && Task.IsCanceled;

        public bool IsCompleted => Task != null && Task.IsCompleted;

        public bool IsFaulted => Task != null && Task.IsFaulted;

        public int Id => Task?.Id ?? -1;

        public byte[] Result
        {
            get
            {
                using (var memoryStream = new MemoryStream())
                {
                    Task.Result.CopyTo(memoryStream, 32768);
                    return memoryStream.ToArray();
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

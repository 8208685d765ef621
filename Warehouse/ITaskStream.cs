/*
 * Exposes a pending byte read's status, byte-array result and waiting without exposing
 * Task<Stream>; TaskStream implements it.
 */
namespace Warehouse
{
    public interface ITaskStream
    {
        byte[] Result { get; }

        string GetStatus();

        bool IsCanceled { get; }

        bool IsCompleted { get; }

        bool IsFaulted { get; }

        int Id { get; }

        void RunSynchronously();

        void Start();

        bool Wait(int millisecondsTimeout);
    }
}

/*
 * Exposes a pending string read's status, result and waiting without exposing Task<string>;
 * TaskString implements it.
 */
namespace Warehouse
{
    public interface ITaskString
    {
        string Result { get; }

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

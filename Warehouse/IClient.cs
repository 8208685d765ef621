/*
 * Declares the remote file operations that Client implements: synchronous string and byte reads
 * and writes, plus asynchronous versions returning task wrappers or IAsyncResult.
 */
using System;

namespace Warehouse
{
    public interface IClient
    {
        string ReadString(string path);

        byte[] ReadStream(string path);

        ITaskString ReadStringAsync(string path);

        ITaskStream ReadStreamAsync(string path);

        bool WriteString(string path, string stream);

        bool WriteStream(string path, byte[] stream);

        IAsyncResult WriteStringAsync(string path, string stream);

        IAsyncResult WriteStreamAsync(string path, byte[] stream);
    }
}

/*
 * Stores and reads text or binary content as files in the assembly's machine-wide isolated
 * storage, and serves it over WCF through IFileStream. ReadString, ReadStream, WriteString and
 * WriteStream all use the current Path, so SetPath or the Path property must be set before calling
 * them. ReadFrom and WriteTo take a path on each call instead.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;

namespace WarehouseService
{
    public class FileStream : IFileStream
    {
        public FileStream()
        {
            Path = string.Empty;
        }

        /// <summary>
        /// Static, so one lock is shared by every instance in the process and serializes their text
        /// and stream writes.
        /// </summary>
        private static readonly object ThisLock = new object();

        public string Path { get; set; }

        public string GetPath()
        {
            return Path;
        }

        public string ReadString()
        {
            return ReadFrom(Path);
        }

        public Stream ReadStream()
        {
            try
            {
                // Opens the file at the current Path; if it does not exist, the
                // FileNotFoundException is swallowed and the method returns null.
                using (IsolatedStorageFile store = IsolatedStorageFile.GetMachineStoreForAssembly())
                {
                    return new IsolatedStorageFileStream(Path, FileMode.Open, store);
                }
            }
            catch (FileNotFoundException)
            {
            }
            return null;
        }

        public void SetPath(string path)
        {
            Path = path;
        }

        public void WriteString(string stream)
        {
            WriteTo(Path, stream);
        }

        public void WriteStream(Stream stream)
        {
            lock (ThisLock)
            {
                // FileMode.Create replaces any existing file, so the bytes from the stream's
                // current position onward become the whole file.
                using (IsolatedStorageFile store = IsolatedStorageFile.GetMachineStoreForAssembly())
                using (var fileStream = new IsolatedStorageFileStream(Path, FileMode.Create, store))
                {
                    stream.CopyTo(fileStream);
                }
            }
        }

        public string ReadFrom(string path)
        {
            lock (ThisLock)
            {
                // A missing file yields null instead of an exception, but other storage errors
                // still propagate to the caller.
                try
                {
                    using (IsolatedStorageFile store = IsolatedStorageFile.GetMachineStoreForAssembly())
                    using (var fileStream = new IsolatedStorageFileStream(path, FileMode.Open, store))
                    {
                        using (var streamReader = new StreamReader(fileStream))
                        {
                            return streamReader.ReadToEnd();
                        }

                    }
                }
                catch (FileNotFoundException)
                {
                }
                return null;
            }
        }

        public void WriteTo(string path, string stream)
        {
            lock (ThisLock)
            {
                // FileMode.Create truncates an existing file, so each call overwrites the earlier
                // text instead of appending to it.
                using (IsolatedStorageFile store = IsolatedStorageFile.GetMachineStoreForAssembly())
                using (var fileStream = new IsolatedStorageFileStream(path, FileMode.Create, store))
                {
                    using (var streamWriter = new StreamWriter(fileStream))
                    {
                        streamWriter.Write(stream);
                    }

                }
            }
        }
    }
}

/*
 * Reads and writes remote files, as strings or byte arrays, through a WCF service found at runtime
 * by discovery. The constructor builds one DynamicEndpoint for the IFileStream contract, and every
 * call creates its own ChannelFactory and channel on it. Synchronous calls release the factory in
 * a finally block once the reply is back. Asynchronous calls hand the pending operation to
 * ReleaseWhenDone and abort the factory only if starting the call throws. Every failure is logged
 * with the method name and rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using Warehouse.FileStreamReference;

namespace Warehouse
{
    public class Client : IClient
    {
        /// <summary>
        /// Shared by all calls. It holds only the contract and binding, so the service address is
        /// found through discovery rather than fixed in configuration.
        /// </summary>
        private readonly DynamicEndpoint _dynamicEndpoint;

        public Client()
        {
            var contractDescription = ContractDescription.GetContract(typeof(IFileStream));
            // Port sharing lets several services listen on one TCP port. Security mode None means
            // the service's binding must also use None for channels to connect.
            var binding = new NetTcpBinding {PortSharingEnabled = true, Security = {Mode = SecurityMode.None}};
            _dynamicEndpoint = new DynamicEndpoint(contractDescription, binding);
        }

        public string ReadString(string path)
        {
            try
            {
                // A fresh factory per call keeps calls independent. The finally below releases it
                // whether ReadFrom returns or throws.
                var channelFactory = new ChannelFactory<IFileStream>(_dynamicEndpoint); 
                var fileStream = channelFactory.CreateChannel();
                try
                {
                    return fileStream != null ? fileStream.ReadFrom(path) : null;
                }
                finally
                {
                    channelFactory.Release();
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("Client.ReadString : ", e);
                // A bare throw keeps the original stack trace, so callers see the same exception
                // that was logged.
                throw;
            }
        }

        public byte[] ReadStream(string path)
        {
            try
            {
                var channelFactory = new ChannelFactory<IFileStream>(_dynamicEndpoint); 
                var fileStream = channelFactory.CreateChannel();
                try
                {
                    if (fileStream == null) return null;
                    // ReadStream takes no path, so the path reaches the service only through this
                    // earlier SetPath call on the same channel; the two calls must stay in this
                    // order.
                    fileStream.SetPath(path);
                    using (var memoryStream = new MemoryStream())
                    using (var readStream = fileStream.ReadStream())
                    {
                        // Each read takes at most 32768 bytes, so a 100,000-byte file needs at
                        // least four reads (three full buffers, then 1,696 bytes) before ToArray
                        // returns it whole.
                        readStream.CopyTo(memoryStream, 32768);
                        return memoryStream.ToArray();
                    }
                }
                finally
                {
                    channelFactory.Release();
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("Client.ReadStream : ", e);
                throw;
            }
        }

        public bool WriteString(string path, string stream)
        {
            try
            {
                var channelFactory = new ChannelFactory<IFileStream>(_dynamicEndpoint); 
                var fileStream = channelFactory.CreateChannel();
                try
                {
                    if (fileStream == null) return false;
                    fileStream.WriteTo(path, stream);
                    // True only means WriteTo returned; a failed write surfaces as a rethrown
                    // exception, not as false.
                    return true;
                }
                finally
                {
                    channelFactory.Release();
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("Client.WriteString : ", e);
                throw;
            }
        }

        public bool WriteStream(string path, byte[] stream)
        {
            try
            {
                var channelFactory = new ChannelFactory<IFileStream>(_dynamicEndpoint); 
                var fileStream = channelFactory.CreateChannel();
                try
                {
                    if (fileStream == null) return false;
                    fileStream.SetPath(path);
                    // Uses the same SetPath-then-call order as ReadStream, with the byte array
                    // sent as the stream body.
                    fileStream.WriteStream(new MemoryStream(stream));
                    return true;
                }
                finally
                {
                    channelFactory.Release();
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("Client.WriteStream : ", e);
                throw;
            }
        }

        public ITaskString ReadStringAsync(string path)
        {
            try
            {
                var channelFactory = new ChannelFactory<IFileStream>(_dynamicEndpoint);
                var fileStream = channelFactory.CreateChannel();
                try
                {
                    // ReleaseWhenDone receives the pending task, and TaskString wraps what it
                    // returns. There is no finally here because the factory must outlive this
                    // method while the reply is pending.
                    return fileStream != null ? new TaskString(channelFactory.ReleaseWhenDone(fileStream.ReadFromAsync(path))) : null;
                }
                catch (Exception)
                {
                    // Reached only if creating or starting the call throws. No pending task then
                    // exists to release the factory later, so it is aborted at once.
                    channelFactory.Abort();
                    throw;
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("Client.ReadStringAsync : ", e);
                throw;
            }
        }

        public ITaskStream ReadStreamAsync(string path)
        {
            try
            {
                var channelFactory = new ChannelFactory<IFileStream>(_dynamicEndpoint); 
                var fileStream = channelFactory.CreateChannel();
                try
                {
                    if (fileStream == null) return null;
                    fileStream.SetPath(path);
                    // Only the stream read runs asynchronously; SetPath completes first. The bytes
                    // are copied out when the TaskStream's Result is first read.
                    return new TaskStream(channelFactory.ReleaseWhenDone(fileStream.ReadStreamAsync()));
                }
                catch (Exception)
                {
                    channelFactory.Abort();
                    throw;
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("Client.ReadStreamAsync : ", e);
                throw;
            }
        }

        public IAsyncResult WriteStringAsync(string path, string stream)
        {
            try
            {
                var channelFactory = new ChannelFactory<IFileStream>(_dynamicEndpoint); 
                var fileStream = channelFactory.CreateChannel();
                try
                {
                    // Callers get what ReleaseWhenDone returns as an IAsyncResult and can poll
                    // IsCompleted or wait on its handle for the write to finish.
                    return fileStream != null ? channelFactory.ReleaseWhenDone(fileStream.WriteToAsync(path, stream)) : null;
                }
                catch (Exception)
                {
                    channelFactory.Abort();
                    throw;
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("Client.WriteStringAsync : ", e);
                throw;
            }
        }

        public IAsyncResult WriteStreamAsync(string path, byte[] stream)
        {
            try
            {
                var channelFactory = new ChannelFactory<IFileStream>(_dynamicEndpoint); 
                var fileStream = channelFactory.CreateChannel();
                try
                {
                    if (fileStream == null) return null;
                    fileStream.SetPath(path);
                    // Uses the same order as WriteStream: the path is set synchronously, then only
                    // the upload runs asynchronously.
                    return channelFactory.ReleaseWhenDone(fileStream.WriteStreamAsync(new MemoryStream(stream)));
                }
                catch (Exception)
                {
                    channelFactory.Abort();
                    throw;
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("Client.WriteStreamAsync : ", e);
                throw;
            }
        }
    }
}

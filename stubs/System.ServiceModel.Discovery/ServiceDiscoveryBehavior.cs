// Stand-in for the framework's System.ServiceModel.Discovery, which Mono has in name only (no
// probe is ever answered, and what it would send is UDP multicast). Discovery here stays on this
// machine: a service host publishes the address of each application endpoint in a registry of
// files in the temp folder while it is open, and DynamicEndpoint reads it when a channel factory
// over it opens. Only what the project's code and configs use is here.
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace System.ServiceModel.Discovery
{
    public class ServiceDiscoveryBehavior : IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
            Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// Where Mono's hosting differs from the framework's, the published hosts get the
        /// framework's behaviour here: a Stream that an operation returns is closed once the reply
        /// is sent (Mono leaves it open), and an unconfigured throttle has the framework's 4.x
        /// defaults (Mono keeps the 3.5 ones, ten sessions at a time).
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (DispatchOperation operation in serviceHostBase.ChannelDispatchers.OfType<ChannelDispatcher>()
                .SelectMany(channel => channel.Endpoints).SelectMany(endpoint => endpoint.DispatchRuntime.Operations))
                operation.Invoker = new StreamClosingInvoker(operation.Invoker);

            if (serviceDescription.Behaviors.Find<ServiceThrottlingBehavior>() != null)
                return;
            IServiceBehavior throttling = new ServiceThrottlingBehavior
            {
                MaxConcurrentCalls = 16 * Environment.ProcessorCount,
                MaxConcurrentSessions = 100 * Environment.ProcessorCount,
                MaxConcurrentInstances = 116 * Environment.ProcessorCount
            };
            throttling.ApplyDispatchBehavior(serviceDescription, serviceHostBase);
        }

        /// <summary>
        /// Runs before the host builds its listeners. Mono has no net.tcp port sharing, so each
        /// application endpoint gets a free port of its own on the same host name.
        /// </summary>
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ServiceEndpoint endpoint in serviceDescription.Endpoints.OfType<UdpDiscoveryEndpoint>().ToList())
                serviceDescription.Endpoints.Remove(endpoint);

            var published = serviceDescription.Endpoints.ToList();
            foreach (ServiceEndpoint endpoint in published)
            {
                Uri address = new UriBuilder(endpoint.Address.Uri) { Port = FreePort() }.Uri;
                endpoint.Address = new EndpointAddress(address);
                endpoint.ListenUri = address;
            }
            serviceHostBase.Opened += (sender, e) => published.ForEach(Registry.Publish);
            serviceHostBase.Closed += (sender, e) => published.ForEach(Registry.Withdraw);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Any, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Hands a returned Stream on as a copy in memory and closes the original at once.
    /// </summary>
    internal class StreamClosingInvoker : IOperationInvoker
    {
        private readonly IOperationInvoker _invoker;

        public StreamClosingInvoker(IOperationInvoker invoker)
        {
            _invoker = invoker;
        }

        public bool IsSynchronous
        {
            get { return _invoker.IsSynchronous; }
        }

        public object[] AllocateInputs()
        {
            return _invoker.AllocateInputs();
        }

        public object Invoke(object instance, object[] inputs, out object[] outputs)
        {
            return Copy(_invoker.Invoke(instance, inputs, out outputs));
        }

        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state)
        {
            return _invoker.InvokeBegin(instance, inputs, callback, state);
        }

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result)
        {
            return Copy(_invoker.InvokeEnd(instance, out outputs, result));
        }

        private static object Copy(object result)
        {
            var stream = result as Stream;
            if (stream == null)
                return result;
            var copy = new MemoryStream();
            using (stream)
                stream.CopyTo(copy);
            copy.Position = 0;
            return copy;
        }
    }

    /// <summary>
    /// One folder per contract under the temp folder, one file per published address, the address
    /// being the file's (escaped) name and the publishing process's id its content.
    /// </summary>
    internal static class Registry
    {
        private static string Folder(ContractDescription contract)
        {
            return Path.Combine(Path.GetTempPath(), "wcf-discovery", Uri.EscapeDataString(contract.Namespace + contract.Name));
        }

        private static string Entry(ServiceEndpoint endpoint)
        {
            return Path.Combine(Folder(endpoint.Contract), Uri.EscapeDataString(endpoint.Address.Uri.ToString()));
        }

        internal static void Publish(ServiceEndpoint endpoint)
        {
            Directory.CreateDirectory(Folder(endpoint.Contract));
            File.WriteAllText(Entry(endpoint), Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture));
        }

        internal static void Withdraw(ServiceEndpoint endpoint)
        {
            File.Delete(Entry(endpoint));
        }

        /// <summary>
        /// The address published last for the contract by a process that still runs (one that was
        /// killed could not withdraw its addresses), or null when there is none.
        /// </summary>
        internal static Uri Find(ContractDescription contract)
        {
            var folder = new DirectoryInfo(Folder(contract));
            FileInfo newest = folder.Exists
                ? folder.GetFiles().OrderByDescending(file => file.LastWriteTimeUtc).FirstOrDefault(IsRunning)
                : null;
            return newest == null ? null : new Uri(Uri.UnescapeDataString(newest.Name));
        }

        private static bool IsRunning(FileInfo entry)
        {
            try
            {
                return !Process.GetProcessById(int.Parse(File.ReadAllText(entry.FullName), CultureInfo.InvariantCulture)).HasExited;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IOException)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Accepted in a service's config as on Windows, and dropped by ServiceDiscoveryBehavior
    /// before the listeners open: nothing is ever sent through it.
    /// </summary>
    public class UdpDiscoveryEndpoint : ServiceEndpoint
    {
        // Mono's host takes an endpoint whose contract the service does not implement only with
        // a binding in this namespace.
        private const string MetadataBindingNamespace = "http://schemas.microsoft.com/ws/2005/02/mex/bindings";

        public UdpDiscoveryEndpoint()
            : base(new ContractDescription("TargetService", "http://docs.oasis-open.org/ws-dd/ns/discovery/2009/01"),
                new CustomBinding(new TextMessageEncodingBindingElement(), new TcpTransportBindingElement()) { Namespace = MetadataBindingNamespace },
                null)
        {
        }
    }
}

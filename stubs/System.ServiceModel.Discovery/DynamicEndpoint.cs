// Stand-in (see ServiceDiscoveryBehavior.cs): the client side of discovery on this machine.
using System;
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading.Tasks;

namespace System.ServiceModel.Discovery
{
    public class DynamicEndpoint : ServiceEndpoint
    {
        /// <summary>
        /// Stands until a channel factory over the endpoint opens and finds the real address.
        /// </summary>
        private const string PendingAddress = "http://schemas.microsoft.com/discovery/dynamic";

        public DynamicEndpoint(ContractDescription contract, Binding binding)
            : base(contract, binding, new EndpointAddress(PendingAddress))
        {
            Behaviors.Add(new DynamicEndpointBehavior());
        }
    }

    internal class DynamicEndpointBehavior : IEndpointBehavior
    {
        private const string AsyncSuffix = "Async";

        /// <summary>
        /// Mono runs this while a channel factory over the endpoint opens, before CreateChannel
        /// takes the endpoint's address: the address is the one published when the factory opens.
        /// </summary>
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
            Uri address = Registry.Find(endpoint.Contract);
            if (address == null)
                throw new EndpointNotFoundException(string.Format("No service publishes the contract {0} on this machine.", endpoint.Contract.Name));
            endpoint.Address = new EndpointAddress(address);
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        /// <summary>
        /// Mono takes a Task-returning XxxAsync method for an operation of its own, which the
        /// service does not know: each one runs through its synchronous twin Xxx instead.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            foreach (ClientOperation operation in clientRuntime.Operations.ToList())
            {
                string twin = operation.Name.EndsWith(AsyncSuffix, StringComparison.Ordinal)
                    ? operation.Name.Substring(0, operation.Name.Length - AsyncSuffix.Length)
                    : null;
                // Mono describes the XxxAsync method as the SyncMethod of its own operation.
                Type returnType = endpoint.Contract.Operations.Find(operation.Name).SyncMethod.ReturnType;
                if (twin != null && clientRuntime.Operations.Contains(twin) && typeof(Task).IsAssignableFrom(returnType))
                    operation.Formatter = new SynchronousTwinFormatter(clientRuntime.Operations[twin], returnType);
            }
        }
    }

    /// <summary>
    /// Serializes the request as the synchronous twin does and hands the twin's reply back as a
    /// completed task of the async method's own type.
    /// </summary>
    internal class SynchronousTwinFormatter : IClientMessageFormatter
    {
        private readonly ClientOperation _twin;
        private readonly Type _taskType;

        public SynchronousTwinFormatter(ClientOperation twin, Type taskType)
        {
            _twin = twin;
            _taskType = taskType;
        }

        public Message SerializeRequest(MessageVersion messageVersion, object[] parameters)
        {
            return _twin.Formatter.SerializeRequest(messageVersion, parameters);
        }

        public object DeserializeReply(Message message, object[] parameters)
        {
            object reply = _twin.Formatter.DeserializeReply(message, parameters);
            Type resultType = _taskType.IsGenericType ? _taskType.GetGenericArguments()[0] : typeof(object);
            return typeof(Task).GetMethod("FromResult").MakeGenericMethod(resultType).Invoke(null, new[] { reply });
        }
    }
}

// Stand-in (see ServiceDiscoveryBehavior.cs): the config elements that the project's configs and
// Mono's machine.config name.
using System;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace System.ServiceModel.Discovery.Configuration
{
    public class ServiceDiscoveryElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(ServiceDiscoveryBehavior); }
        }

        protected internal override object CreateBehavior()
        {
            return new ServiceDiscoveryBehavior();
        }
    }

    /// <summary>
    /// An endpoint kind that has nothing of its own to configure.
    /// </summary>
    public abstract class PlainEndpointElement : StandardEndpointElement
    {
        protected override void OnApplyConfiguration(ServiceEndpoint endpoint, ChannelEndpointElement channelEndpointElement)
        {
        }

        protected override void OnApplyConfiguration(ServiceEndpoint endpoint, ServiceEndpointElement serviceEndpointElement)
        {
        }

        protected override void OnInitializeAndValidate(ChannelEndpointElement channelEndpointElement)
        {
        }

        protected override void OnInitializeAndValidate(ServiceEndpointElement serviceEndpointElement)
        {
        }
    }

    public class UdpDiscoveryEndpointElement : PlainEndpointElement
    {
        protected internal override Type EndpointType
        {
            get { return typeof(UdpDiscoveryEndpoint); }
        }

        protected internal override ServiceEndpoint CreateServiceEndpoint(ContractDescription contractDescription)
        {
            return new UdpDiscoveryEndpoint();
        }
    }

    /// <summary>
    /// The binding that the client endpoint's config names is applied by the loader afterwards.
    /// </summary>
    public class DynamicEndpointElement : PlainEndpointElement
    {
        protected internal override Type EndpointType
        {
            get { return typeof(DynamicEndpoint); }
        }

        protected internal override ServiceEndpoint CreateServiceEndpoint(ContractDescription contractDescription)
        {
            return new DynamicEndpoint(contractDescription, null);
        }
    }

    public class UdpDiscoveryEndpointCollectionElement : StandardEndpointCollectionElement<UdpDiscoveryEndpoint, UdpDiscoveryEndpointElement>
    {
    }

    public class DynamicEndpointCollectionElement : StandardEndpointCollectionElement<DynamicEndpoint, DynamicEndpointElement>
    {
    }

    // Named by Mono's machine.config; its config loader needs them to exist.
    public class DiscoveryEndpointCollectionElement
    {
    }

    public class AnnouncementEndpointCollectionElement
    {
    }

    public class UdpAnnouncementEndpointCollectionElement
    {
    }
}

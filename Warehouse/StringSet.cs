/*
 * A client proxy that forwards each set operation to a WarehouseService StringSet found at run
 * time through WS-Discovery. The constructor builds one DynamicEndpoint from the IStringSet
 * contract over Net.Tcp, with port sharing and no transport security. Each call then creates its
 * own ChannelFactory on that endpoint, makes exactly one call and releases the factory. Any
 * failure is logged and rethrown, so the caller still sees it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;

namespace Warehouse
{
    public class StringSet : IStringSet
    {
        private readonly DynamicEndpoint _dynamicEndpoint;

        public StringSet()
        {
            ContractDescription contractDescription = ContractDescription.GetContract(typeof(StringSetReference.IStringSet));
            // The binding's security mode must match the service's, or the channel cannot be
            // opened.
            Binding binding = new NetTcpBinding { PortSharingEnabled = true, Security = { Mode = SecurityMode.None } };
            // DynamicEndpoint resolves the service address by discovery when a channel opens, so
            // no address is configured here.
            _dynamicEndpoint = new DynamicEndpoint(contractDescription, binding);
        }
        
        public bool Add(string path, string item)
        {
            try
            {
                var channelFactory = new ChannelFactory<StringSetReference.IStringSet>(_dynamicEndpoint);
                var stringSet = channelFactory.CreateChannel();
                try
                {
                    // If the channel were null the answer would be false instead of an exception.
                    return stringSet?.Add(path, item) ?? false;
                }
                finally
                {
                    // Release runs in finally, so the factory is released even when the call
                    // throws; CallsLeaveNoConnectionOpen counts the process's sockets to check
                    // this.
                    channelFactory.Release();
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("StringSet.Add : ", e);
                // A bare throw keeps the original stack and type, so a stopped service still
                // surfaces as a CommunicationException.
                throw;
            }
        }

        public void Clear(string path)
        {
            try
            {
                var channelFactory = new ChannelFactory<StringSetReference.IStringSet>(_dynamicEndpoint);
                var stringSet = channelFactory.CreateChannel();
                try
                {
                    stringSet?.Clear(path);
                }
                finally
                {
                    channelFactory.Release();
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("StringSet.Clear : ", e);
                throw;
            }
        }

        public string GetItems(string path)
        {
            try
            {
                var channelFactory = new ChannelFactory<StringSetReference.IStringSet>(_dynamicEndpoint);
                var stringSet = channelFactory.CreateChannel();
                try
                {
                    // The service's stored JSON text comes back unparsed, for example ["y"].
                    return stringSet != null ? stringSet.GetItems(path) : string.Empty;
                }
                finally
                {
                    channelFactory.Release();
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("StringSet.GetItems : ", e);
                throw;
            }
        }

        public bool Remove(string path, string item)
        {
            try
            {
                var channelFactory = new ChannelFactory<StringSetReference.IStringSet>(_dynamicEndpoint);
                var stringSet = channelFactory.CreateChannel();
                try
                {
                    return stringSet?.Remove(path, item) ?? false;
                }
                finally
                {
                    channelFactory.Release();
                }
            }
            catch (Exception e)
            {
                Log.Instance.ErrorException("StringSet.Remove : ", e);
                throw;
            }
        }
    }
}

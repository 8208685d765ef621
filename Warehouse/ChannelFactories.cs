using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Warehouse
{
    /// <summary>
    /// Each call of Client and StringSet opens a channel factory of its own, released here once
    /// the call is done.
    /// </summary>
    internal static class ChannelFactories
    {
        /// <summary>
        /// Closes the factory and with it its channel, or aborts them where they can't close.
        /// </summary>
        internal static void Release(this ICommunicationObject channelFactory)
        {
            try
            {
                channelFactory.Close();
            }
            catch (CommunicationException)
            {
                channelFactory.Abort();
            }
            catch (TimeoutException)
            {
                channelFactory.Abort();
            }
        }

        /// <summary>
        /// Releases the factory once the task that its channel started is done.
        /// </summary>
        internal static T ReleaseWhenDone<T>(this ICommunicationObject channelFactory, T task) where T : Task
        {
            task.ContinueWith(done => channelFactory.Release());
            return task;
        }
    }
}

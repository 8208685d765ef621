/*
 * Wraps a pointer to a CatalogueHandle and hands the raw pointer to code in the same assembly
 * through get_iptr. Destroy and both Dispose paths call ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;

namespace PegaseProServices
{
    public partial class Catalogue : IDisposable
    {
        protected unsafe CatalogueHandle* m_ptr;

        private void Destroy()
        {
            ReleaseNative();
        }

        internal unsafe CatalogueHandle* get_iptr()
        {
            return m_ptr;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                ReleaseNative();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize stops the runtime from finalizing an object that is already
            // disposed, and KeepAlive keeps it reachable until this point.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

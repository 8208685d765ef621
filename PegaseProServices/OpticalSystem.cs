/*
 * Owns a pointer to an OpticalSystemHandle and exposes it to the assembly through get_iptr.
 * Destroy and Dispose both route cleanup to ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;

namespace PegaseProServices
{
    public partial class OpticalSystem : IDisposable
    {
        protected unsafe OpticalSystemHandle* m_ptr;

        private void Destroy()
        {
            ReleaseNative();
        }

        internal unsafe OpticalSystemHandle* get_iptr()
        {
            return m_ptr;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // The disposing flag does not change the work: true and false both call ReleaseNative.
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
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

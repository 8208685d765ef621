/*
 * Holds a pointer to an OpticalSystemsHandle and frees it through ReleaseNative, which is called
 * from Destroy and from both Dispose paths.
 */
using System;
using System.Runtime.ExceptionServices;

namespace PegaseProServices
{
    public partial class OpticalSystems : IDisposable
    {
        protected unsafe OpticalSystemsHandle* m_ptr;

        private void Destroy()
        {
            ReleaseNative();
        }

        internal unsafe OpticalSystemsHandle* get_iptr()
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

        /// <summary>
        /// Calls the virtual Dispose(true) first, so a derived override runs before finalization is
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

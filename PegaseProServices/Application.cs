/*
 * Wraps a pointer to an ApplicationHandle together with a status code that HResult and Ok expose.
 * Destroy and both Dispose paths all call ReleaseNative, and the public Dispose also stops later
 * finalization.
 */
using System;
using System.Runtime.ExceptionServices;

namespace PegaseProServices
{
    public partial class Application : IDisposable
    {
        private unsafe ApplicationHandle* m_ptr;
        private int m_hr;

        private void Destroy()
        {
            ReleaseNative();
        }

        public int HResult
        {
            get
            {
                return m_hr;
            }
        }

        public bool Ok
        {
            get
            {
                // Follows the HRESULT sign rule: a code of 0 or 1 gives true, while any negative
                // code gives false.
                return m_hr >= 0;
            }
        }

        internal unsafe ApplicationHandle* get_iptr()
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
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

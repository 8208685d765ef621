/*
 * Wraps a pointer to a FormTemplateHandle. Destroy, Dispose(true) and Dispose(false) all end in
 * ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;

namespace PegaseProServices
{
    public partial class FormTemplate : IDisposable
    {
        protected unsafe FormTemplateHandle* m_ptr;

        private void Destroy()
        {
            ReleaseNative();
        }

        internal unsafe FormTemplateHandle* get_iptr()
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
            // KeepAlive keeps the object reachable past SuppressFinalize, so it cannot be
            // finalized while Dispose is still running.
            GC.KeepAlive(this);
        }
    }
}

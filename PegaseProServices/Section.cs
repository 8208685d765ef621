/*
 * Wraps a pointer to a SectionHandle. Cleanup from Destroy or from either Dispose path is done by
 * ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;

namespace PegaseProServices
{
    public partial class Section : IDisposable
    {
        /// <summary>
        /// Protected, so derived classes can read or replace the pointer directly, while get_iptr
        /// gives the same pointer to the rest of the assembly.
        /// </summary>
        protected unsafe SectionHandle* m_ptr;

        private void Destroy()
        {
            ReleaseNative();
        }

        internal unsafe SectionHandle* get_iptr()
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

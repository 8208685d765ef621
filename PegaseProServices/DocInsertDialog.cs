/*
 * Holds a pointer to a DocInsertDialogHandle and releases it through ReleaseNative, called from
 * Destroy or from either Dispose path.
 */
using System;
using System.Runtime.ExceptionServices;

namespace PegaseProServices
{
    public partial class DocInsertDialog : IDisposable
    {
        protected unsafe DocInsertDialogHandle* m_ptr;

        private void Destroy()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Returns the stored pointer itself rather than a copy of the handle, so writes through it
        /// change this object's handle.
        /// </summary>
        internal unsafe DocInsertDialogHandle* get_iptr()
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

/*
 * Wraps a pointer to a DocumentHandle and adds two members: a set-only Form property that fills
 * fields from a dictionary, and a GetImage overload that supplies a default second argument.
 * Cleanup goes through ReleaseNative.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace PegaseProServices
{
    public partial class Document : IDisposable
    {
        protected unsafe DocumentHandle* m_ptr;

        private void Destroy()
        {
            ReleaseNative();
        }

        public Dictionary<string, string> Form
        {
            set
            {
                // Calls SetField once per pair, in enumeration order. An empty dictionary sets
                // nothing, and a null one throws before any call.
                foreach (KeyValuePair<string, string> field in value)
                {
                    SetField(field.Key, field.Value);
                }
                // Keeps this object reachable until every SetField call has returned.
                GC.KeepAlive(this);
            }
        }

        public bool GetImage(string targetPath)
        {
            // Passes 1.0 as the second argument.
            return GetImage(targetPath, 1.0);
        }

        internal unsafe DocumentHandle* get_iptr()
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

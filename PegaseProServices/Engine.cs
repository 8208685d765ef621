/*
 * Declares the calls into the native docengine library and the managed side of the wrapper classes
 * that use them. Document passes its own handle, m_ptr, to SetField and GetImage. Every wrapper's
 * finalizer calls Dispose(false), and every wrapper's ReleaseNative hands m_ptr to Engine.Release
 * and then nulls it. Engine is internal and its handles are raw pointers, so only these wrappers
 * touch the engine.
 */
using System.Runtime.InteropServices;

namespace PegaseProServices
{
    /// <summary>
    /// The calls into the native document engine that the wrappers make.
    /// </summary>
    internal static unsafe class Engine
    {
        /// <summary>
        /// Every import here resolves against this one native library name, and the test's create
        /// import uses the same literal, so a rename must change both.
        /// </summary>
        private const string Library = "docengine";

        /// <summary>
        /// Releases any object the engine handed out; a null handle releases nothing, so each
        /// ReleaseNative clears m_ptr after the call and a second Dispose releases nothing.
        /// </summary>
        [DllImport(Library, EntryPoint = "docengine_release")]
        internal static extern void Release(void* handle);

        /// <summary>
        /// Document.SetField discards the returned int, so a caller sees no status from a field
        /// write.
        /// </summary>
        [DllImport(Library, EntryPoint = "docengine_document_set_field")]
        internal static extern int SetField(DocumentHandle* document, string key, string value);

        /// <summary>
        /// Returns nonzero when the image file was written.
        /// </summary>
        [DllImport(Library, EntryPoint = "docengine_document_get_image")]
        internal static extern int GetImage(DocumentHandle* document, string targetPath, double scale);
    }

    public partial class Document
    {
        public unsafe void SetField(string key, string value)
        {
            Engine.SetField(m_ptr, key, value);
        }

        /// <summary>
        /// Only a nonzero engine result counts as success; DocumentTests expects false when the
        /// target's folder does not exist.
        /// </summary>
        public unsafe bool GetImage(string targetPath, double scale)
        {
            return Engine.GetImage(m_ptr, targetPath, scale) != 0;
        }
    }

    public partial class Application
    {
        /// <summary>
        /// The false argument marks the call as coming from the collector rather than from an
        /// explicit Dispose.
        /// </summary>
        ~Application()
        {
            Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            Engine.Release(m_ptr);
            m_ptr = null;
        }
    }

    public partial class Catalogue
    {
        ~Catalogue()
        {
            Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            Engine.Release(m_ptr);
            m_ptr = null;
        }
    }

    public partial class DocInsertDialog
    {
        ~DocInsertDialog()
        {
            Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            Engine.Release(m_ptr);
            m_ptr = null;
        }
    }

    public partial class Document
    {
        ~Document()
        {
            Dispose(false);
        }

        /// <summary>
        /// SetField and GetImage use the same m_ptr, so once this has run they pass a null handle
        /// to the engine.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            Engine.Release(m_ptr);
            m_ptr = null;
        }
    }

    public partial class FormTemplate
    {
        ~FormTemplate()
        {
            Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            Engine.Release(m_ptr);
            m_ptr = null;
        }
    }

    public partial class OpticalSystem
    {
        ~OpticalSystem()
        {
            Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            Engine.Release(m_ptr);
            m_ptr = null;
        }
    }

    public partial class OpticalSystems
    {
        ~OpticalSystems()
        {
            Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            Engine.Release(m_ptr);
            m_ptr = null;
        }
    }

    public partial class Section
    {
        ~Section()
        {
            Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            Engine.Release(m_ptr);
            m_ptr = null;
        }
    }
}

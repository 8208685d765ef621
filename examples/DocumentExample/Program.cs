using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using PegaseProServices;

namespace DocumentExample
{
    /// <summary>
    /// Does the caller's part for the document wrappers: binds a Document to a document that the
    /// engine creates, sets its Form, writes its image and disposes it.
    /// Usage: DocumentExample IMAGE SCALE KEY=VALUE [KEY=VALUE...]
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: DocumentExample IMAGE SCALE KEY=VALUE [KEY=VALUE...]");
                return 2;
            }
            var form = new Dictionary<string, string>();
            for (int i = 2; i < args.Length; ++i)
            {
                string[] pair = args[i].Split(new[] { '=' }, 2);
                form[pair[0]] = pair.Length > 1 ? pair[1] : string.Empty;
            }

            using (var document = new EngineDocument())
            {
                document.Form = form;
                bool written = document.GetImage(args[0], double.Parse(args[1], CultureInfo.InvariantCulture));
                Console.WriteLine("GetImage({0}, {1}) = {2}", args[0], args[1], written);
                if (!written)
                    return 1;
            }
            Console.WriteLine("Disposed; the image file begins:");
            using (var reader = new StreamReader(args[0]))
            {
                string line;
                while ((line = reader.ReadLine()) != null && line != "255")
                    Console.WriteLine("  " + line);
            }
            return 0;
        }
    }

    /// <summary>
    /// A Document bound to a new document of the engine.
    /// </summary>
    internal unsafe class EngineDocument : Document
    {
        [DllImport("docengine", EntryPoint = "docengine_document_create")]
        private static extern DocumentHandle* CreateDocument();

        public EngineDocument()
        {
            m_ptr = CreateDocument();
        }
    }
}

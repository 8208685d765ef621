/*
 * Tests the Document wrapper against the real docengine library. A subclass creates a native
 * document and counts each disposal that still held a handle. One test sets fields twice and reads
 * the headers of the images it writes, and the other checks that a second Dispose releases
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PegaseProServices;
using Xunit;

namespace Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// The caller's part: a Document bound to a document that the engine creates.
        /// </summary>
        private unsafe class EngineDocument : Document
        {
            [DllImport("docengine", EntryPoint = "docengine_document_create")]
            private static extern DocumentHandle* CreateDocument();

            public int Releases { get; private set; }

            public EngineDocument()
            {
                m_ptr = CreateDocument();
            }

            /// <summary>
            /// The count rises only while m_ptr is still set. ReleaseNative nulls it during the
            /// first Dispose, so the second call leaves the count at 1.
            /// </summary>
            protected override void Dispose(bool bDisposing)
            {
                if (m_ptr != null)
                    ++Releases;
                base.Dispose(bDisposing);
            }
        }

        private static string[] Header(string path)
        {
            // In a PGM file the line "255" is the maximum grey value, so the lines before it are
            // the magic number, the comments and the size.
            return File.ReadLines(path).TakeWhile(line => line != "255").ToArray();
        }

        [Fact]
        public void FormThenGetImageListsTheFieldsAtTheScaledSize()
        {
            string scaled = Path.GetTempFileName(), plain = Path.GetTempFileName();
            using (var document = new EngineDocument())
            {
                document.Form = new Dictionary<string, string> { { "name", "Alice" }, { "city", "Paris" } };
                // The second assignment overwrites name and leaves city in place, which is why the
                // header expects name=Bob and city=Paris.
                document.Form = new Dictionary<string, string> { { "name", "Bob" } };

                // Scale 2.0 gives a size of 128 96, double the 64 48 that the call without a scale
                // produces.
                Assert.True(document.GetImage(scaled, 2.0));
                Assert.True(document.GetImage(plain));
                // The temporary file is not a folder, so nothing can be written below it and
                // GetImage answers false.
                Assert.False(document.GetImage(Path.Combine(scaled, "no-such-folder", "image.pgm")));
            }

            Assert.Equal(new[] { "P5", "# name=Bob", "# city=Paris", "128 96" }, Header(scaled));
            Assert.Equal("64 48", Header(plain).Last());
        }

        [Fact]
        public void DisposeTwiceReleasesOnce()
        {
            var document = new EngineDocument();

            document.Dispose();
            document.Dispose();

            Assert.Equal(1, document.Releases);
        }
    }
}

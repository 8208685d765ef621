/*
 * Calls the service's contracts directly over NetTcp channels that DynamicEndpoint resolves. Being
 * in the shared collection means the process is already up. Each test works on its own GUID-based
 * path, so tests never see each other's data.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The service's own contracts, found by discovery as the clients find them.
    /// </summary>
    [Collection(WarehouseServiceCollection.Name)]
    public class WarehouseServiceTests
    {
        private static T Channel<T>()
        {
            // Port sharing on and security off; the channel is created per call and never closed
            // here.
            var binding = new NetTcpBinding { PortSharingEnabled = true, Security = { Mode = SecurityMode.None } };
            return new ChannelFactory<T>(new DynamicEndpoint(ContractDescription.GetContract(typeof(T)), binding)).CreateChannel();
        }

        private static string NewPath()
        {
            // Format "N" gives 32 hex digits without hyphens, making each path unique per call.
            return "service-test-" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void FileStreamWriteToThenReadFromAndNeverWrittenIsNull()
        {
            var fileStream = Channel<WarehouseService.IFileStream>();
            string path = NewPath();

            fileStream.WriteTo(path, "shared text");

            Assert.Equal("shared text", fileStream.ReadFrom(path));
            // A path never written reads back as null rather than empty.
            Assert.Null(fileStream.ReadFrom(NewPath()));
        }

        [Fact]
        public void FileStreamSessionKeepsThePathForStringsAndStreams()
        {
            var fileStream = Channel<WarehouseService.IFileStream>();
            string path = NewPath();
            byte[] bytes = Encoding.UTF8.GetBytes("stream \u00e9 content");

            // SetPath is kept with this one channel's session, so the later stream and string
            // calls need no path argument.
            fileStream.SetPath(path);
            fileStream.WriteStream(new MemoryStream(bytes));
            var read = new MemoryStream();
            fileStream.ReadStream().CopyTo(read);

            Assert.Equal(path, fileStream.GetPath());
            Assert.Equal(bytes, read.ToArray());
            Assert.Equal("stream \u00e9 content", fileStream.ReadString());
            fileStream.WriteString("replaced");
            // Reading by explicit path shows the session write landed on the same path SetPath
            // set.
            Assert.Equal("replaced", fileStream.ReadFrom(path));
        }

        [Fact]
        public void StringSetAddsOnceRemovesAndClears()
        {
            var stringSet = Channel<WarehouseService.IStringSet>();
            string path = NewPath();

            // An unknown path yields an empty string, whereas a cleared set yields "[]".
            Assert.Equal(string.Empty, stringSet.GetItems(path));
            Assert.True(stringSet.Add(path, "a"));
            // Adding a duplicate returns false and leaves the set unchanged.
            Assert.False(stringSet.Add(path, "a"));
            Assert.True(stringSet.Add(path, "b"));
            // Items come back as a JSON array, here in the order added.
            Assert.Equal("[\"a\",\"b\"]", stringSet.GetItems(path));
            Assert.True(stringSet.Remove(path, "a"));
            Assert.False(stringSet.Remove(path, "a"));
            Assert.Equal("[\"b\"]", stringSet.GetItems(path));
            stringSet.Clear(path);
            Assert.Equal("[]", stringSet.GetItems(path));
        }
    }
}

/*
 * Integration tests of the Warehouse Client and StringSet against a service process shared through
 * the test collection. They cover string and byte round trips, both sync and async, set semantics,
 * sockets left open by calls, and CommunicationException while the service is stopped. Every test
 * uses its own GUID path, so tests never see each other's data.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Warehouse;
using Xunit;

namespace Tests
{
    [Collection(WarehouseServiceCollection.Name)]
    public class WarehouseClientTests
    {
        private const int Timeout = 30000;
        private readonly WarehouseServiceProcess _service;

        /// <summary>
        /// xUnit passes in the collection's single service fixture, so Stop and Start affect every
        /// test in the collection.
        /// </summary>
        public WarehouseClientTests(WarehouseServiceProcess service)
        {
            _service = service;
        }

        private static string NewPath()
        {
            return "client-test-" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void StringsComeBackUnchangedSyncAndAsync()
        {
            var client = new Client();
            string path = NewPath();

            // The é checks that non-ASCII text survives the round trip.
            Assert.True(client.WriteString(path, "first \u00e9"));
            Assert.Equal("first \u00e9", client.ReadString(path));

            // Reading "second" afterwards shows that the async write replaced the first value.
            Assert.True(client.WriteStringAsync(path, "second").AsyncWaitHandle.WaitOne(Timeout));
            ITaskString task = client.ReadStringAsync(path);
            Assert.True(task.Wait(Timeout));
            Assert.Equal("second", task.Result);
        }

        [Fact]
        public void StreamsComeBackUnchangedSyncAndAsync()
        {
            var client = new Client();
            string path = NewPath();
            byte[] first = Encoding.UTF8.GetBytes("first stream");
            // The bytes 0 and 255 check that arbitrary binary data, not only text, round-trips.
            byte[] second = { 0, 1, 2, 255, 254 };

            Assert.True(client.WriteStream(path, first));
            Assert.Equal(first, client.ReadStream(path));

            Assert.True(client.WriteStreamAsync(path, second).AsyncWaitHandle.WaitOne(Timeout));
            ITaskStream task = client.ReadStreamAsync(path);
            Assert.True(task.Wait(Timeout));
            Assert.Equal(second, task.Result);
        }

        [Fact]
        public void StringSetAddsRemovesAndClears()
        {
            var stringSet = new StringSet();
            string path = NewPath();

            Assert.True(stringSet.Add(path, "x"));
            Assert.False(stringSet.Add(path, "x"));
            Assert.True(stringSet.Add(path, "y"));
            Assert.True(stringSet.Remove(path, "x"));
            // The result is compared as exact JSON text, so a one-item set must serialise as ["y"]
            // and an empty one as "[]".
            Assert.Equal("[\"y\"]", stringSet.GetItems(path));
            stringSet.Clear(path);
            Assert.Equal("[]", stringSet.GetItems(path));
        }

        /// <summary>
        /// readlink returns the byte count without a terminating zero, or -1 on error, so only the
        /// returned length is decoded.
        /// </summary>
        [DllImport("libc")]
        private static extern int readlink(string path, byte[] target, int size);

        /// <summary>
        /// The connections that this process holds: its file descriptors that are sockets.
        /// </summary>
        private static int OpenSockets()
        {
            // A socket link reads as "socket:[inode]", which fits in 64 bytes. A longer target is
            // cut short but keeps its prefix, and failures give -1 and are not counted.
            // /proc/self/fd makes this Linux-only.
            var target = new byte[64];
            return Directory.GetFileSystemEntries("/proc/self/fd").Count(fd =>
            {
                int length = readlink(fd, target, target.Length);
                return length > 0 && Encoding.ASCII.GetString(target, 0, length).StartsWith("socket:", StringComparison.Ordinal);
            });
        }

        [Fact]
        public void CallsLeaveNoConnectionOpen()
        {
            var client = new Client();
            var stringSet = new StringSet();
            string path = NewPath();
            // Connections that earlier tests left to the collector go first.
            GC.Collect();
            // Waiting for finalizers lets connections dropped by earlier tests close before the
            // baseline is taken.
            GC.WaitForPendingFinalizers();
            int before = OpenSockets();

            client.WriteString(path, "text");
            client.ReadString(path);
            client.WriteStream(path, new byte[] { 1, 2 });
            client.ReadStream(path);
            Assert.True(client.WriteStringAsync(path, "text").AsyncWaitHandle.WaitOne(Timeout));
            Assert.True(client.ReadStringAsync(path).Wait(Timeout));
            Assert.True(client.WriteStreamAsync(path, new byte[] { 1, 2 }).AsyncWaitHandle.WaitOne(Timeout));
            Assert.True(client.ReadStreamAsync(path).Wait(Timeout));
            stringSet.Add(path + ".set", "x");
            stringSet.GetItems(path + ".set");
            stringSet.Remove(path + ".set", "x");
            stringSet.Clear(path + ".set");

            // The async calls release theirs once their task is done.
            for (var deadline = DateTime.UtcNow.AddSeconds(2); OpenSockets() > before && DateTime.UtcNow < deadline; Thread.Sleep(50))
            {
            }
            // The loop above gives async calls up to 2 seconds to finish. Equality then requires
            // every call to have left the socket count where it started.
            Assert.Equal(before, OpenSockets());
        }

        [Fact]
        public void CallsThrowWhileTheServiceIsStopped()
        {
            // Start runs in finally so the later tests in the collection find the service running.
            _service.Stop();
            try
            {
                // ThrowsAny also accepts subclasses such as EndpointNotFoundException.
                // StringSet.Add logs and then rethrows, so its exception reaches here too.
                Assert.ThrowsAny<CommunicationException>(() => new Client().ReadString(NewPath()));
                Assert.ThrowsAny<CommunicationException>(() => new StringSet().Add(NewPath(), "x"));
            }
            finally
            {
                _service.Start();
            }
        }
    }
}

using System;
using System.ServiceModel;
using System.Text;
using Warehouse;
using Xunit;

namespace Tests
{
    [Collection(WarehouseServiceCollection.Name)]
    public class WarehouseClientTests
    {
        private const int Timeout = 30000;
        private readonly WarehouseServiceProcess _service;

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

            Assert.True(client.WriteString(path, "first \u00e9"));
            Assert.Equal("first \u00e9", client.ReadString(path));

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
            Assert.Equal("[\"y\"]", stringSet.GetItems(path));
            stringSet.Clear(path);
            Assert.Equal("[]", stringSet.GetItems(path));
        }

        [Fact]
        public void CallsThrowWhileTheServiceIsStopped()
        {
            _service.Stop();
            try
            {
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

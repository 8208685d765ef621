using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WarehouseService started as mono-service starts it (Program, then Service1.OnStart), and
    /// stopped as the service manager stops it (SIGTERM, then Service1.OnStop).
    /// </summary>
    public sealed class WarehouseServiceProcess : IDisposable
    {
        private static readonly string ServiceFolder = Path.GetFullPath(Path.Combine(
            AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "004_WarehouseService", "bin",
            new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        private readonly string _lockFile = Path.Combine(Path.GetTempPath(), "WarehouseService.tests." + Guid.NewGuid().ToString("N") + ".lock");
        private Process _process;

        public WarehouseServiceProcess()
        {
            Start();
        }

        public void Start()
        {
            _process = Process.Start(new ProcessStartInfo("mono-service", string.Format("--debug -l:{0} -d:{1} WarehouseService.exe", _lockFile, ServiceFolder))
            {
                UseShellExecute = false
            });
            // Ready once both services answer through discovery.
            for (var deadline = DateTime.UtcNow.AddSeconds(60); ; Thread.Sleep(250))
            {
                try
                {
                    new Warehouse.Client().ReadString("probe");
                    new Warehouse.StringSet().GetItems("probe");
                    return;
                }
                catch (Exception) when (DateTime.UtcNow < deadline && !_process.HasExited)
                {
                }
            }
        }

        public void Stop()
        {
            Process.Start("kill", "-TERM " + _process.Id).WaitForExit();
            Assert.True(_process.WaitForExit(120000), "WarehouseService did not stop");
        }

        public void Dispose()
        {
            Stop();
        }
    }

    [CollectionDefinition(Name)]
    public class WarehouseServiceCollection : ICollectionFixture<WarehouseServiceProcess>
    {
        public const string Name = "WarehouseService";
    }
}

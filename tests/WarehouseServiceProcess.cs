/*
 * Runs the service under test as a child mono process through ServiceRunner.exe, waits until
 * discovery finds both of its contracts, and ends it with SIGTERM. Through ICollectionFixture,
 * xUnit creates one instance for the WarehouseService collection. Every test class in that
 * collection therefore shares one running process: the constructor starts it and Dispose stops it.
 * Console output is buffered only so a failed start can report what the process wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel.Discovery;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WarehouseService started as run.sh starts it (Program, then Service1.OnStart, in the
    /// ServiceRunner stand-in for mono-service), and stopped as it stops it (SIGTERM, then
    /// Service1.OnStop).
    /// </summary>
    public sealed class WarehouseServiceProcess : IDisposable
    {
        /// <summary>
        /// Four levels above the test output directory; ServiceFolder reuses the name of the folder
        /// holding that output directory, so tests and service use the same build configuration
        /// folder.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        private static readonly string Stubs = Path.Combine(Root, "stubs", "bin");
        private static readonly string ServiceFolder = Path.Combine(Root, "WarehouseService", "bin",
            new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48");

        /// <summary>
        /// A fresh GUID-named file per instance, handed to ServiceRunner by -l:, so separate runs
        /// never share one lock file.
        /// </summary>
        private readonly string _lockFile = Path.Combine(Path.GetTempPath(), "WarehouseService.tests." + Guid.NewGuid().ToString("N") + ".lock");
        private Process _process;

        public WarehouseServiceProcess()
        {
            // Mono's own System.ServiceModel.Discovery would probe by multicast: only the stand-in may run.
            if (Path.GetDirectoryName(typeof(DynamicEndpoint).Assembly.Location) != Stubs)
                throw new InvalidOperationException("Run the tests by ./run.sh test, which puts the stand-ins of stubs/bin on MONO_PATH.");
            Start();
        }

        public void Start()
        {
            var log = new StringBuilder();
            _process = new Process
            {
                StartInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" -l:{1} -d:\"{2}\" WarehouseService.exe", Path.Combine(Stubs, "ServiceRunner.exe"), _lockFile, ServiceFolder))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                }
            };
            // This handler runs on a reader thread, so the lock keeps appends apart from the read
            // that builds the failure message.
            _process.OutputDataReceived += (sender, e) => { lock (log) log.AppendLine(e.Data); };
            _process.Start();
            // Must follow Start; draining output keeps the child from blocking on a full pipe.
            _process.BeginOutputReadLine();
            // Ready once both services answer through discovery.
            for (var deadline = DateTime.UtcNow.AddSeconds(60); ; Thread.Sleep(250))
            {
                try
                {
                    // Both probes must succeed in the same pass; a failure of either retries after
                    // 250 ms.
                    new Warehouse.Client().ReadString("probe");
                    new Warehouse.StringSet().GetItems("probe");
                    return;
                }
                catch (Exception) when (DateTime.UtcNow < deadline && !_process.HasExited)
                {
                }
                catch (Exception e)
                {
                    // Reached once 60 seconds pass or the process exits; killing it keeps a
                    // half-started service from outliving the tests.
                    if (!_process.HasExited)
                        _process.Kill();
                    lock (log)
                        throw new InvalidOperationException("WarehouseService did not come up; it wrote:\n" + log, e);
                }
            }
        }

        public void Stop()
        {
            // A TERM signal rather than Kill lets the service run its stop path; the wait covers
            // only the kill command, then the service gets up to 120000 ms.
            Process.Start("kill", "-TERM " + _process.Id).WaitForExit();
            Assert.True(_process.WaitForExit(120000), "WarehouseService did not stop");
        }

        public void Dispose()
        {
            Stop();
        }
    }

    /// <summary>
    /// Tests join this shared process by naming this constant in their Collection attribute.
    /// </summary>
    [CollectionDefinition(Name)]
    public class WarehouseServiceCollection : ICollectionFixture<WarehouseServiceProcess>
    {
        public const string Name = "WarehouseService";
    }
}

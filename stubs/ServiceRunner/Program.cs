// Stand-in for mono-service, Mono's host for ServiceBase programs, that gives the service the
// framework's thread-safe first read of its configuration. Mono's System.Configuration builds a
// section's first instance without a lock, so two ServiceHosts built at once on two threads, as
// WarehouseService's Service1 builds them, can fail with "Collection was modified". This host reads
// the service's system.serviceModel sections on one thread first, then runs the program as
// mono-service does: its Main, then OnStart; SIGTERM or SIGINT call OnStop.
// Usage: mono ServiceRunner.exe -d:DIRECTORY -l:LOCKFILE ASSEMBLY
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using Mono.Unix;
using Mono.Unix.Native;

namespace ServiceRunner
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string directory = Option(args, "-d:") ?? Environment.CurrentDirectory;
            string assembly = Path.Combine(directory, args.Last(arg => !arg.StartsWith("-", StringComparison.Ordinal)));
            string lockFile = Option(args, "-l:") ?? Path.Combine("/tmp", Path.GetFileName(assembly) + ".lock");
            File.WriteAllText(lockFile, Syscall.getpid() + Environment.NewLine);
            try
            {
                var setup = new AppDomainSetup { ApplicationBase = directory, ConfigurationFile = assembly + ".config" };
                AppDomain domain = AppDomain.CreateDomain(Path.GetFileName(assembly), null, setup);
                var runner = (Runner)domain.CreateInstanceFromAndUnwrap(typeof(Runner).Assembly.Location, typeof(Runner).FullName);
                return runner.Run(assembly);
            }
            finally
            {
                File.Delete(lockFile);
            }
        }

        private static string Option(string[] args, string prefix)
        {
            return args.Where(arg => arg.StartsWith(prefix, StringComparison.Ordinal)).Select(arg => arg.Substring(prefix.Length)).LastOrDefault();
        }
    }

    /// <summary>
    /// Runs in the service's own AppDomain, with the service's config.
    /// </summary>
    internal class Runner : MarshalByRefObject
    {
        public int Run(string assembly)
        {
            const string group = "system.serviceModel";
            var map = new ExeConfigurationFileMap { ExeConfigFilename = assembly + ".config" };
            ConfigurationSectionGroup serviceModel = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSectionGroup(group);
            if (serviceModel != null)
                foreach (string section in serviceModel.Sections.Keys)
                    ConfigurationManager.GetSection(group + "/" + section);

            // ServiceBase.Run hands the services to this hook, as it does to mono-service's.
            FieldInfo hook = typeof(ServiceBase).GetField("RunService", BindingFlags.Static | BindingFlags.NonPublic);
            hook.SetValue(null, Delegate.CreateDelegate(hook.FieldType, this, nameof(RunServices)));
            return AppDomain.CurrentDomain.ExecuteAssembly(assembly);
        }

        private void RunServices(ServiceBase[] services)
        {
            ServiceBase service = services[0];
            Call(service, "OnStart", new object[] { new string[0] });
            Console.WriteLine("Service {0} started", service.ServiceName);
            UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) });
            Console.WriteLine("Stopping service {0}", service.ServiceName);
            Call(service, "OnStop", null);
            service.Dispose();
        }

        private static void Call(ServiceBase service, string method, object[] args)
        {
            typeof(ServiceBase).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }
    }
}

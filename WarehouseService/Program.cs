/*
 * Entry point that hands one Service1 to the service control manager and blocks in
 * ServiceBase.Run.
 */
using System.ServiceProcess;

namespace WarehouseService {
    internal static class Program {
        private static void Main() {
            var servicesToRun = new ServiceBase[] {
                new Service1()
            };
            ServiceBase.Run(servicesToRun);
        }
    }
}

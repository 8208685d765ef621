/*
 * Exposes one shared NLog logger, created once when the class is first used.
 */
using NLog;

namespace WarehouseService {
    internal static class Log {
        static Log() {
            LogManager.ReconfigExistingLoggers();
            Instance = LogManager.GetCurrentClassLogger();
        }

        public static Logger Instance { get; private set; }
    }
}

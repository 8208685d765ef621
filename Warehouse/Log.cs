/*
 * Provides one shared NLog logger. The static constructor reapplies NLog configuration to existing
 * loggers before creating this one.
 */
using NLog;

namespace Warehouse
{
    static class Log
    {
        static Log()
        {
            LogManager.ReconfigExistingLoggers();
            Instance = LogManager.GetCurrentClassLogger();
        }

        public static Logger Instance { get; private set; }
    }
}

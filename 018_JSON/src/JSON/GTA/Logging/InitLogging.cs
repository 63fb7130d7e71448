/*
 * Registers an NLog-backed provider as the current log provider, then logs that logging
 * initialization ran.
 */
using MS.Sdk;

namespace JSON.GTA.Logging
{
    public class InitLogging
    {
        public static NLog.Logger logger = NLog.LogManager.GetLogger("InitLogging");
        public static void InitLog()
        {
            LogProvider.SetCurrentLogProvider(new NlogProvider(logger));
            logger.Info("log system init");
        }
    }
}

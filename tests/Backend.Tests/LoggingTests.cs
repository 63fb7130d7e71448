/*
 * Checks that InitLogging.InitLog routes JSON.GTA loggers into NLog. An in-memory target at Info
 * and above collects the rendered lines, and the finally block resets both the provider and NLog's
 * configuration.
 */
using System;
using System.Linq;
using JSON.GTA;
using JSON.GTA.Logging;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace Backend.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void InitLog_RoutesCoreLoggerCallsIntoNLog()
        {
            // Fields are separated by '|', and the last one is the exception message, which stays
            // empty when there is no exception.
            var target = new MemoryTarget("memory") { Layout = "${level}|${logger}|${message}|${exception:format=Message}" };
            var config = new LoggingConfiguration();
            // Only Info through Fatal is written, so the DebugException call produces nothing.
            config.AddRule(NLog.LogLevel.Info, NLog.LogLevel.Fatal, target);
            LogManager.Configuration = config;
            try
            {
                InitLogging.InitLog();
                ILog log = JSON.GTA.LogProvider.GetLogger("Backend.Tests");
                log.Info("订单已同步");
                log.DebugException("below the configured level", new Exception("x"));
                // Log returns true here, where the Error level is enabled.
                Assert.True(log.Log(JSON.GTA.LogLevel.Error, () => "失败", new InvalidOperationException("boom")));

                // Every line carries the logger name InitLogging, not the "Backend.Tests" that was
                // asked for. The first line is InitLog's own start message.
                Assert.Equal(new[]
                {
                    "Info|InitLogging|log system init|",
                    "Info|InitLogging|订单已同步|",
                    "Error|InitLogging|失败|boom",
                }, target.Logs.ToArray());
            }
            finally
            {
                // Resetting the provider keeps later tests from logging into this test's
                // configuration.
                JSON.GTA.LogProvider.SetCurrentLogProvider(null);
                LogManager.Configuration = null;
            }
        }
    }
}

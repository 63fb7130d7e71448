using System;
using System.Diagnostics;
using System.Reflection;
using JSON.GTA.LogProviders;

namespace JSON.GTA
{
    /// <summary>
    /// Provides a mechanism to create instances of <see cref="ILog" /> objects. Loggers write
    /// through the provider set by SetCurrentLogProvider; until one is set they write nothing.
    /// </summary>
    public static class LogProvider
    {
        private static ILogProvider _currentLogProvider;

        /// <summary>
        /// Sets the current log provider.
        /// </summary>
        public static void SetCurrentLogProvider(ILogProvider logProvider)
        {
            _currentLogProvider = logProvider;
        }

        /// <summary>
        /// Gets a logger named after the class that calls this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ILog GetCurrentClassLogger()
        {
            var stackFrame = new StackFrame(1, false);
            return GetLogger(stackFrame.GetMethod().DeclaringType);
        }

        /// <summary>
        /// Gets a logger for the specified type.
        /// </summary>
        public static ILog GetLogger(Type type)
        {
            return GetLogger(type.FullName);
        }

        /// <summary>
        /// Gets a logger with the specified name. The provider is looked up on each write, so a
        /// logger made before SetCurrentLogProvider writes through the provider set later.
        /// </summary>
        public static ILog GetLogger(string name)
        {
            return new LoggerExecutionWrapper(name);
        }

        internal static ILogProvider CurrentLogProvider
        {
            get { return _currentLogProvider; }
        }
    }

    internal class LoggerExecutionWrapper : ILog
    {
        private readonly string _name;

        internal LoggerExecutionWrapper(string name)
        {
            _name = name;
        }

        public bool Log(LogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters)
        {
            var provider = LogProvider.CurrentLogProvider;
            if (provider == null)
                return false;

            Logger logger = provider.GetLogger(_name);
            if (messageFunc == null)
                return logger(logLevel, null);

            Func<string> wrappedMessageFunc = () =>
            {
                try
                {
                    return messageFunc();
                }
                catch (Exception ex)
                {
                    logger(LogLevel.Error, () => "Failed to generate log message", ex);
                }
                return null;
            };
            return logger(logLevel, wrappedMessageFunc, exception, formatParameters);
        }
    }

    /// <summary>
    /// Extension methods for the <see cref="ILog"/> interface.
    /// </summary>
    public static class LogExtensions
    {
        public static void Debug(this ILog logger, string message)
        {
            if (logger.IsDebugEnabled())
            {
                logger.Log(LogLevel.Debug, message.AsFunc());
            }
        }

        public static void DebugException(this ILog logger, string message, Exception exception)
        {
            if (logger.IsDebugEnabled())
            {
                logger.Log(LogLevel.Debug, message.AsFunc(), exception);
            }
        }

        public static void Info(this ILog logger, string message)
        {
            if (logger.IsInfoEnabled())
            {
                logger.Log(LogLevel.Info, message.AsFunc());
            }
        }

        public static bool IsDebugEnabled(this ILog logger)
        {
            GuardAgainstNullLogger(logger);
            return logger.Log(LogLevel.Debug, null);
        }

        public static bool IsInfoEnabled(this ILog logger)
        {
            GuardAgainstNullLogger(logger);
            return logger.Log(LogLevel.Info, null);
        }

        private static void GuardAgainstNullLogger(ILog logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }
        }

        private static Func<T> AsFunc<T>(this T value) where T : class
        {
            return value.Return;
        }

        private static T Return<T>(this T value)
        {
            return value;
        }
    }
}

namespace JSON.GTA.LogProviders
{
    internal static class TypeExtensions
    {
        internal static Assembly GetAssemblyPortable(this Type type)
        {
            return type.Assembly;
        }
    }
}

/*
 * Adapts the LogProvider abstraction to NLog by sending every call to one wrapped NLog logger.
 * GetLogger hands out Logger objects bound to Log. Log maps the abstract level to an NLog level
 * through TranslateLevel and then passes the call to Write. Write picks the NLog method for that
 * level and calls the message delegate only once the level is enabled, so a filtered-out message
 * is never built.
 */
using System;
using NLog;

namespace MS.Sdk {
    using JSON.GTA;

    public class NlogProvider : ILogProvider {

    #region Fields

    /// <summary>
    /// Receives all output from this provider; it is set once, in the constructor.
    /// </summary>
    private NLog.ILogger _logger;

    #endregion Fields
    /// <summary>
    /// The returned Logger calls back into this instance's Log, so every logger handed out shares
    /// the same wrapped NLog logger.
    /// </summary>
    public Logger GetLogger(string name) {
        return new Logger(Log);
    }
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="NlogProvider"/> class.
    /// </summary>
    /// <param name="logger">The logger.</param>
    public NlogProvider(NLog.ILogger logger) {
      this._logger = logger;
    }

    #endregion Constructors

    /// <summary>
    /// Returns true only when a message was written. A null messageFunc turns the call into a probe
    /// that reports whether the level is enabled and writes nothing: for example, Log(Info, null,
    /// null) returns true when Info is enabled.
    /// </summary>
    public bool Log(LogLevel logLevel, Func<string> messageFunc, Exception exception, params object[] formatParameters) {
      NLog.LogLevel nLogLevel = TranslateLevel(logLevel);

      // This is checked before the enabled test, so a probe never reaches Write.
      if (messageFunc == null) {
        return _logger.IsEnabled(nLogLevel);
      }

      if (!_logger.IsEnabled(nLogLevel)) {
        return false;
      }

      Write(nLogLevel, messageFunc, exception, formatParameters);
      return true;
    }

    /// <summary>
    /// Writes the specified log entry.
    /// </summary>
    /// <param name="level">The level.</param>
    /// <param name="messageFunc">The message func.</param>
    /// <param name="exception">The exception.</param>
    /// <param name="formatParameters">The format parameters.</param>
    public void Write(NLog.LogLevel level, Func<string> messageFunc, Exception exception,
      params object[] formatParameters) {
      // Each branch rechecks its own level and uses the exception overload only when exception is
      // non-null. A level that matches none of the branches below falls through to the Trace
      // branch at the end.
      if (level == NLog.LogLevel.Debug) {
        if (!_logger.IsDebugEnabled) {
          return;
        }

        if (exception == null) {
          _logger.Debug(messageFunc(), formatParameters);
        }
        else {
          _logger.Debug(exception, messageFunc(), formatParameters);
        }

        return;
      }

      if (level == NLog.LogLevel.Info) {
        if (!_logger.IsInfoEnabled) {
          return;
        }

        if (exception == null) {
          _logger.Info(messageFunc(), formatParameters);
        }
        else {
          _logger.Info(exception, messageFunc(), formatParameters);
        }

        return;
      }

      if (level == NLog.LogLevel.Warn) {
        if (!_logger.IsWarnEnabled) {
          return;
        }

        if (exception == null) {
          _logger.Warn(messageFunc(), formatParameters);
        }
        else {
          _logger.Warn(exception, messageFunc(), formatParameters);
        }

        return;
      }

      if (level == NLog.LogLevel.Error) {
        if (!_logger.IsErrorEnabled) {
          return;
        }

        if (exception == null) {
          _logger.Error(messageFunc(), formatParameters);
        }
        else {
          _logger.Error(exception, messageFunc(), formatParameters);
        }

        return;
      }

      if (level == NLog.LogLevel.Fatal) {
        if (!_logger.IsFatalEnabled) {
          return;
        }

        if (exception == null) {
          _logger.Fatal(messageFunc(), formatParameters);
        }
        else {
          _logger.Fatal(exception, messageFunc(), formatParameters);
        }

        return;
      }

      if (!_logger.IsTraceEnabled) {
        return;
      }

      if (exception == null) {
        _logger.Trace(messageFunc(), formatParameters);
      }
      else {
        _logger.Trace(exception, messageFunc(), formatParameters);
      }
    }

    #region Methods

    /// <summary>
    /// Translates the specified log level.
    /// </summary>
    /// <param name="logLevel">The log level.</param>
    private static NLog.LogLevel TranslateLevel(LogLevel logLevel) {
      // Debug has no case of its own and reaches the default, as does any other unlisted value, so
      // it becomes NLog Debug.
      switch (logLevel) {
        case LogLevel.Fatal:
          return NLog.LogLevel.Fatal;

        case LogLevel.Error:
          return NLog.LogLevel.Error;

        case LogLevel.Warn:
          return NLog.LogLevel.Warn;

        case LogLevel.Info:
          return NLog.LogLevel.Info;

        case LogLevel.Trace:
          return NLog.LogLevel.Trace;

        default:
          return NLog.LogLevel.Debug;
      }
    }

    public IDisposable OpenNestedContext(string message) {
      return null;
    }
    public IDisposable OpenMappedContext(string key, string value) {
      return null;
    }

    #endregion Methods
  }

}

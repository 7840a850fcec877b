/*
 * Writes severity-tagged messages to a file through a Serilog logger that is built on the first
 * Write and then reused. Each message gets a one-letter tag, goes through the base class's
 * encryption step and is handed to Serilog with a mapped event level. The same mapping sets the
 * logger's minimum level, so filtering matches. Only the constructors taking numberOfBackups make
 * the file roll over at the size limit; the others write a single file.
 */
using Velrenia.Logging;
using Serilog;
using Serilog.Events;
using System;
using System.Text;
using System.Threading;

namespace Velrenia.Logging
{
    public class SerilogWriter : BaseShiftingLogWriter
    {
        #region Private attributes

        /// <summary>
        /// Null until the first Write builds it from the fields below, so a constructor must set
        /// those fields before any logging happens.
        /// </summary>
        private Serilog.Core.Logger _serilogWriter;
        private readonly object _serilogWriterLock = new object();
        /// <summary>
        /// ThreadId is filled by the thread-id enricher added when the logger is built, and :lj
        /// writes the string without quotes. The template has no {NewLine}, so Write appends one
        /// itself.
        /// </summary>
        private const string _outputTemplate = "{Timestamp:yyyy-MM-dd HH:mm:ss.ffff} - #{ThreadId:00000} - {Message:lj}";
        /// <summary>
        /// Used when EncryptedLogging is on. The timestamp and thread number are then added to the
        /// text before encryption, so only encrypted text reaches the file.
        /// </summary>
        private const string _encryptedOutputTemplate = "{Message:lj}";

        private string _path;
        private bool _shared;
        private LogLevel _minimumLogLevel;
        private long _maxSize;
        /// <summary>
        /// Stays null unless a constructor taking numberOfBackups is used, and null selects the
        /// single-file logger.
        /// </summary>
        private int? _numberOfBackups;

        #endregion

        #region Public Constructors

        public SerilogWriter(string path) : this(path, false)
        {
        }

        public SerilogWriter(string path, bool shared) : this(path, shared, LogLevel.Debug)
        {
        }

        public SerilogWriter(string path, LogLevel minimumLogLevel) : this(path, false, minimumLogLevel)
        {
        }

        /// <summary>
        /// long.MaxValue as the size limit leaves the file effectively unbounded.
        /// </summary>
        public SerilogWriter(string path, bool shared, LogLevel minimumLogLevel) : this(path, shared, minimumLogLevel, long.MaxValue)
        {
        }

        public SerilogWriter(string path, bool shared, LogLevel minimumLogLevel, long maxSize) : base(path, minimumLogLevel, maxSize)
        {
            _path = path;
            _shared = shared;
            _minimumLogLevel = minimumLogLevel;
            _maxSize = maxSize;
        }

        public SerilogWriter(string path, LogLevel minimumLogLevel, long maxSize, int numberOfBackups) : this(path, false, minimumLogLevel, maxSize, numberOfBackups)
        {
        }

        public SerilogWriter(string path, bool shared, LogLevel minimumLogLevel, long maxSize, int numberOfBackups) : base(path, minimumLogLevel, maxSize)
        {
            _path = path;
            _shared = shared;
            _minimumLogLevel = minimumLogLevel;
            _maxSize = maxSize;
            _numberOfBackups = numberOfBackups;
        }

        #endregion

        /// <summary>
        /// Builds the tag plus the message, so Warning with "disk full" gives " [W] disk full",
        /// which the plain template then prefixes with the timestamp and thread number. Any
        /// exception from Serilog is swallowed, so a failed write loses the message without telling
        /// the caller.
        /// </summary>
        public override void Write(string message, LogLevel level)
        {
            lock (_serilogWriterLock)
            {
                if (_serilogWriter is null)
                {
                    _serilogWriter = CreateLogger();
                }
            }

            var sb = new StringBuilder();

            AppendLevelIcon(level, sb);
            sb.Append(message);

            var msg = sb.ToString();

            // Encryption runs after the tag is added, so the tag is encrypted too. The newline is
            // added afterwards, so it stays outside the encrypted text and separates entries.
            msg = EncryptLogMessageWhenRequired(msg) + Environment.NewLine;

            try
            {
                _serilogWriter.Write(GetLogEventLevel(level), msg);
            }
            catch (Exception)
            {
            }
        }

        protected override string EncryptLogMessageWhenRequired(string message)
        {
            if (EncryptedLogging)
            {
                // Uses the same format as the plain output template, so decrypted lines read like
                // unencrypted ones. The encrypted template adds nothing around the message.
                message = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.ffff} - #{Thread.CurrentThread.ManagedThreadId:00000} - {message}";
            }

            return base.EncryptLogMessageWhenRequired(message);
        }

        internal override void AppendLevelIcon(LogLevel level, StringBuilder builder)
        {
            switch (level)
            {
                case LogLevel.Debug: builder.Append(" [D] "); break;
                case LogLevel.Verbose: builder.Append(" [V] "); break;
                case LogLevel.Warning: builder.Append(" [W] "); break;
                case LogLevel.Error: builder.Append(" [E] "); break;
                case LogLevel.Fatal: builder.Append(" [F] "); break;
                // Information and any level not listed get [I].
                default: builder.Append(" [I] "); break;
            }
        }

        #region Private methods

        private Serilog.Core.Logger CreateLogger()
        {
            if (!_numberOfBackups.HasValue)
            {
                return CreateNoRollOnLogger();
            }
            else
            {
                return CreateRollOnLogger();
            }
        }

        private Serilog.Core.Logger CreateNoRollOnLogger()
        {
            var loggerConfiguration = new LoggerConfiguration();

            // The sink accepts every level, leaving filtering to the minimum level set below. The
            // size limit is _maxSize with rollOnFileSizeLimit false, so Serilog stops writing to
            // the file once the limit is reached.
            loggerConfiguration = loggerConfiguration.WriteTo.File(_path, LogEventLevel.Verbose, EncryptedLogging ? _encryptedOutputTemplate : _outputTemplate, null, _maxSize, null, false, _shared, null, RollingInterval.Infinite, false, 31).
                                   Enrich.WithThreadId();

            loggerConfiguration = ConfigureMinimumLogLevel(_minimumLogLevel, loggerConfiguration);

            return loggerConfiguration.CreateLogger();
        }

        private Serilog.Core.Logger CreateRollOnLogger()
        {
            var loggerConfiguration = new LoggerConfiguration();

            // Same sink as the single-file logger, but rollOnFileSizeLimit is true. When the file
            // reaches _maxSize, Serilog starts a new numbered file and keeps at most
            // _numberOfBackups files, deleting older ones.
            loggerConfiguration = loggerConfiguration.WriteTo.File(_path, LogEventLevel.Verbose, EncryptedLogging ? _encryptedOutputTemplate : _outputTemplate, null, _maxSize, null, false, _shared, null, RollingInterval.Infinite, true, _numberOfBackups).
                                                      Enrich.WithThreadId();

            loggerConfiguration = ConfigureMinimumLogLevel(_minimumLogLevel, loggerConfiguration);

            return loggerConfiguration.CreateLogger();
        }

        /// <summary>
        /// Debug and Verbose are swapped relative to Serilog's names, matching GetLogEventLevel.
        /// For example, minimum Verbose sets Serilog Debug, so a Debug message, sent as Serilog
        /// Verbose, is dropped. An unlisted value leaves Serilog's default minimum, Information.
        /// </summary>
        private LoggerConfiguration ConfigureMinimumLogLevel(LogLevel minimumLogLevel, LoggerConfiguration loggerConfiguration)
        {
            switch (minimumLogLevel)
            {
                case LogLevel.Debug: { loggerConfiguration = loggerConfiguration.MinimumLevel.Verbose(); } break;
                case LogLevel.Error: { loggerConfiguration = loggerConfiguration.MinimumLevel.Error(); } break;
                case LogLevel.Fatal: { loggerConfiguration = loggerConfiguration.MinimumLevel.Fatal(); } break;
                case LogLevel.Information: { loggerConfiguration = loggerConfiguration.MinimumLevel.Information(); } break;
                case LogLevel.Verbose: { loggerConfiguration = loggerConfiguration.MinimumLevel.Debug(); } break;
                case LogLevel.Warning: { loggerConfiguration = loggerConfiguration.MinimumLevel.Warning(); } break;
            }

            return loggerConfiguration;
        }

        private LogEventLevel GetLogEventLevel(LogLevel minimumLogLevel)
        {
            // Unlisted levels fall back to Verbose, the lowest Serilog level, so they pass only
            // when the minimum is Debug.
            LogEventLevel eventLevel = LogEventLevel.Verbose;
            switch (minimumLogLevel)
            {
                case LogLevel.Debug: { eventLevel = LogEventLevel.Verbose; } break;
                case LogLevel.Error: { eventLevel = LogEventLevel.Error; } break;
                case LogLevel.Fatal: { eventLevel = LogEventLevel.Fatal; } break;
                case LogLevel.Information: { eventLevel = LogEventLevel.Information; } break;
                case LogLevel.Verbose: { eventLevel = LogEventLevel.Debug; } break;
                case LogLevel.Warning: { eventLevel = LogEventLevel.Warning; } break;
            }

            return eventLevel;
        }

        #endregion

    }
}

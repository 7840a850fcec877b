/*
 * Shared base for file log writers that rotate by size. It splits the path into directory and file
 * name and holds the level threshold, the size limit, the encryption settings and the code page.
 * Subclasses implement Write: they prefix a line with AppendLevelIcon, pass it through
 * EncryptLogMessageWhenRequired, then encode it with the code page in LogFileEncoding.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using VELRENIA.Security;

namespace Velrenia.Logging {
    public abstract class BaseShiftingLogWriter : ILogWriter {
        protected readonly string Path;

        [DefaultValue(long.MaxValue)]
        public long MaxSize { get; set; }

        [DefaultValue(LogLevel.Verbose)]
        public LogLevel MinimumLogLevel { get; set; }

        public bool EncryptedLogging { get; set; }
        public string EncryptionKey { get; set; }
        public string EncryptionIv { get; set; }
        public int LogFileEncoding { get; set; }
        public string Filename { get; private set; }
        public string Directory { get; private set; }

        protected BaseShiftingLogWriter(string path)
            : this(path, LogLevel.Verbose, long.MaxValue) {
        }

        protected BaseShiftingLogWriter(string path, LogLevel minimumLogLevel)
            : this(path, minimumLogLevel, long.MaxValue) {
        }

        /// <summary>
        /// Both shorter constructors chain here with defaults Verbose and long.MaxValue, so
        /// rotation only happens once MaxSize is set lower. maxSize must be at least 1, and it is
        /// checked before path must be non-empty.
        /// </summary>
        protected BaseShiftingLogWriter(string path, LogLevel minimumLogLevel, long maxSize) {
            if (maxSize < 1)
                throw new ArgumentException("maxSize must be greater than 0", "path");

            if (string.IsNullOrEmpty(path))
                throw new ArgumentNullException("path");

            Path = path;
            Directory = System.IO.Path.GetDirectoryName(path);
            Filename = System.IO.Path.GetFileName(path);
            MaxSize = maxSize;
            MinimumLogLevel = minimumLogLevel;
            // Code page number that subclasses pass to Encoding.GetEncoding; it can be changed
            // after construction.
            LogFileEncoding = 65001;
        }

        public abstract void Write(string message, LogLevel level);

        protected virtual string EncryptLogMessageWhenRequired(string message) {
            if (EncryptedLogging) {
                // The whole formatted line is replaced by the string AesCryptography returns, from
                // an instance built anew on each call from EncryptionKey and EncryptionIv. When
                // EncryptedLogging is off, the text comes back unchanged.
                using (var aesCryptography = new AesCryptography(EncryptionKey, EncryptionIv)) {
                    message = aesCryptography.EncryptToString(message);
                }
            }

            return message;
        }

        internal virtual void AppendLevelIcon(LogLevel level, StringBuilder builder) {
            switch (level) {
                case LogLevel.Fatal:
                    builder.Append(" ☠ ");
                    break;

                case LogLevel.Error:
                    builder.Append(" ✖ ");
                    break;

                case LogLevel.Warning:
                    builder.Append(" ⚠ ");
                    break;

                case LogLevel.Debug:
                    builder.Append(" 🔧 ");
                    break;

                // Information and Verbose fall here and get plain spaces, so a separator still
                // sits between the timestamp and the message.
                default:
                    builder.Append("   ");
                    break;
            }
        }
    }
}

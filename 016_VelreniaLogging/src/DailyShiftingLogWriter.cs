/*
 * Writes each log line to a file named for the current day. Once that file grows past MaxSize, it
 * is renamed to a numbered backup, so the next write starts the file again. Write filters by
 * level, formats and optionally encrypts the line, then under _lock sets _todaysPath, which
 * WriteCore reads, and appends the bytes. Rotate moves existing backups one number up first, so
 * the file just rotated becomes .001.
 */
using System;
using System.IO;
using System.Text;

namespace Velrenia.Logging {
    public class DailyShiftingLogWriter : BaseShiftingLogWriter {
        private const string DayFormat = "yyyy-MM-dd";
        private readonly string _logFileExtension;
        private readonly string _logFileNameWithoutExtension;
        private readonly object _lock = new object();
        private string _todayFileName;
        private string _todaysPath;
        /// <summary>
        /// Opened anew for every write; the three shorter constructors use FileStreamFactory, and
        /// the fourth takes any factory.
        /// </summary>
        private readonly IStreamFactory _streamFactory;

        public DailyShiftingLogWriter(string path)
            : base(path) {
            _logFileExtension = System.IO.Path.GetExtension(path);
            _logFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(path);
            _streamFactory = new FileStreamFactory();
        }

        public DailyShiftingLogWriter(string path, LogLevel minimumLogLevel)
            : base(path, minimumLogLevel) {
            _logFileExtension = System.IO.Path.GetExtension(path);
            _logFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(path);
            _streamFactory = new FileStreamFactory();
        }

        public DailyShiftingLogWriter(string path, LogLevel minimumLogLevel, long maxSize)
            : base(path, minimumLogLevel, maxSize) {
            _logFileExtension = System.IO.Path.GetExtension(path);
            _logFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(path);
            _streamFactory = new FileStreamFactory();
        }

        public DailyShiftingLogWriter(string path, LogLevel minimumLogLevel, long maxSize,
            IStreamFactory streamFactory) : base(path, minimumLogLevel, maxSize) {
            _logFileExtension = System.IO.Path.GetExtension(path);
            _logFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(path);
            _streamFactory = streamFactory;
        }

        public override void Write(string message, LogLevel level) {
            // LogLevel runs from Debug (-2) to Fatal (3), so under the default minimum of Verbose
            // a Debug message returns here.
            if (level < MinimumLogLevel) {
                return;
            }

            var builder = new StringBuilder();

            builder.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            AppendLevelIcon(level, builder);

            builder.Append(message);
            message = builder.ToString();

            message = EncryptLogMessageWhenRequired(message);

            // Encoding happens outside the lock; only path resolution, the append and any rotation
            // are serialized.
            var data = Encoding.GetEncoding(LogFileEncoding).GetBytes(message + Environment.NewLine);

            lock (_lock) {
                // Recomputed on every write, so the first write on a new day goes to that day's
                // file without any timer.
                _todaysPath = GetTodaysPath();

                // The length after the append is compared, so the line that crosses the limit
                // stays in the file being rotated. WriteCore returns 0 on failure, which does not
                // trigger rotation while MaxSize is positive.
                if (WriteCore(data) > MaxSize) {
                    try {
                        Rotate(_todaysPath, 1);
                    }
                    catch (Exception ex) {
                        //silently fail
                        message = "Error rotating log files: " + ex.Message;
                        // The rotation error text gets the same encryption and encoding as a
                        // normal line and is appended to today's path.
                        message = EncryptLogMessageWhenRequired(message);
                        data = Encoding.GetEncoding(LogFileEncoding).GetBytes(message + Environment.NewLine);
                        WriteCore(data);
                    }
                }
            }
        }

        protected long WriteCore(byte[] data) {
            try {
                using (var stream = _streamFactory.GetStream(_todaysPath)) {
                    // Seeking to the end makes the OpenOrCreate stream append, so existing lines
                    // are kept.
                    stream.Seek(0, SeekOrigin.End);
                    stream.Write(data, 0, data.Length);

                    return stream.Length;
                }
            }
            catch (Exception) {
                //silently fail
                return 0;
            }
        }

        private string GetTodaysPath() {
            string today = DateTime.Today.ToString(DayFormat);
            string logFilePath = Path;

            lock (_lock) {
                // A configured path that already contains today's date is used as is. Otherwise
                // app.log becomes app_ plus the day in yyyy-MM-dd plus .log, in the same
                // directory. This lock re-enters the one Write holds, which Monitor allows.
                if (!Path.Contains(today)) {
                    _todayFileName = _logFileNameWithoutExtension + "_" + today + _logFileExtension;
                    logFilePath = System.IO.Path.Combine(Directory, _todayFileName);
                }
            }

            return logFilePath;
        }

        private void Rotate(string sourcePath, int targetNumber) {
            //get a file like myfile.001
            string nextTarget = _todayFileName + "." + targetNumber.ToString("000");
            string targetPath = System.IO.Path.Combine(Directory, nextTarget);
            if (File.Exists(targetPath)) {
                Rotate(targetPath, targetNumber + 1);
            }

            File.Move(sourcePath, targetPath);
        }
    }
}

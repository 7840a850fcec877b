using System;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace Velrenia.Logging {
    public class ShiftingLogWriter : BaseShiftingLogWriter {
        private readonly object _lock = new object();
        private readonly IStreamFactory _streamFactory;

        /// <summary>
        /// The number of rotated files to maintain
        /// </summary>
        [DefaultValue(0)]
        public int NumberOfBackups { get; set; }


        /// <summary>
        /// Creates a <see cref="ShiftingLogWriter"/> instance
        /// </summary>
        public ShiftingLogWriter(string path)
            : base(path) {
            _streamFactory = new FileStreamFactory();
        }

        /// <summary>
        /// Creates a <see cref="ShiftingLogWriter"/> instance
        /// </summary>
        /// <param name="path">The path to where the log file is to be written</param>
        /// <param name="minimumLogLevel">The minimum log level</param>
        public ShiftingLogWriter(string path, LogLevel minimumLogLevel)
            : base(path, minimumLogLevel) {
            _streamFactory = new FileStreamFactory();
        }

        /// <summary>
        /// Creates a <see cref="ShiftingLogWriter"/> instance
        /// </summary>
        /// <param name="path">The path to where the log file is to be written</param>
        /// <param name="minimumLogLevel">The minimum log level</param>
        /// <param name="maxSize">The maximum log file size in bytes that will trigger a log rotation</param>
        /// <param name="numberOfBackups">The number of rotated files to maintain</param>
        public ShiftingLogWriter(string path, LogLevel minimumLogLevel, long maxSize, int numberOfBackups)
            : base(path, minimumLogLevel, maxSize) {
            NumberOfBackups = numberOfBackups;
            _streamFactory = new FileStreamFactory();
        }

        public ShiftingLogWriter(string path, LogLevel minimumLogLevel, IStreamFactory streamFactory)
            : base(path, minimumLogLevel) {
            _streamFactory = streamFactory;
        }

        public override void Write(string message, LogLevel level) {
            if (level < MinimumLogLevel) {
                return;
            }

            var builder = new StringBuilder();

            builder.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            AppendLevelIcon(level, builder);

            builder.Append(message);
            message = builder.ToString();

            message = EncryptLogMessageWhenRequired(message);

            var data = Encoding.GetEncoding(LogFileEncoding).GetBytes(message + Environment.NewLine);

            lock (_lock) {
                if (WriteCore(data) > MaxSize) {
                    try {
                        Rotate(Path, 1);
                    }
                    catch (Exception ex) {
                        //silently fail
                        message = "Error rotating log files: " + ex.Message;
                        message = EncryptLogMessageWhenRequired(message);
                        data = Encoding.GetEncoding(LogFileEncoding).GetBytes(message + Environment.NewLine);
                        WriteCore(data);
                    }
                }
            }
        }


        /// <summary>
        /// Encapsulated writing to a log file
        /// </summary>
        protected long WriteCore(byte[] data) {
            try {
                using (var stream = _streamFactory.GetStream(Path)) {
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

        /// <summary>
        /// Rotates a source log file.
        /// </summary>
        /// <param name="sourcePath">The source log file that will be rotated</param>
        /// <param name="targetNumber">The number that denotes the position of this log file in the list of log files. Should always start at 1</param>
        private void Rotate(string sourcePath, int targetNumber) {
            if (targetNumber > NumberOfBackups) {
                //we know we should delete the file, we just dont know which one exactly. try .Delete and see what happens
                File.Delete(sourcePath);
                return;
            }

            //get a file like myfile.001
            string nextTarget = Filename + "." + targetNumber.ToString("000");
            string targetPath = System.IO.Path.Combine(Directory, nextTarget);
            if (File.Exists(targetPath)) {
                Rotate(targetPath, targetNumber + 1);
            }

            File.Move(sourcePath, targetPath);
        }
    }
}

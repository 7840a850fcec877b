/*
 * Queues log lines in memory and appends them to one file from a timer, rotating the file into
 * numbered backups once it grows past a size limit. Each line is stamped with the time and thread
 * id, has control characters spelled out as hex, may be encrypted, and is encoded as soon as it is
 * queued. The timer fires once, 2.5 seconds after each flush ends, so its callbacks never run at
 * once. Flush and WriteCritical run a flush immediately on the calling thread, under the same
 * lock.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using VELRENIA.Security;

namespace VELRENIA.General
{
    /// <summary>
    /// Class responsible for logging. AsyncLogger will, in the background,
    /// save log data written by the Write command to disk (a destination
    /// file path is required).
    /// If you need the logger in several places on your system, try to always
    /// use the same AsyncLogger instance running (see the singleton pattern for
    /// how this can be achieved).
    /// Warning: if the system is shutting down, any data not yet (being) logged will
    /// be lost.
    /// </summary>
    public class AsyncLogger : AbstractAsyncLogger
    {
        public AsyncLogger()
            : base()
        {
        }
    }

    public abstract class AbstractAsyncLogger : IAsyncLogger
    {
        private readonly Timer Timer;
        private bool LogMessagesAvailable = false;
        /// <summary>
        /// Counts failed flushes since the queue was last dropped. The eleventh failure discards
        /// every queued line.
        /// </summary>
        private int LogErrors = 0;
        private bool extendedLogging = false;
        public bool ExtendedLogging { get { return extendedLogging; } set { extendedLogging = value; } }
        /// <summary>
        /// Characters 0x00 to 0x1F, which are rewritten as bracketed hex before a line is queued.
        /// </summary>
        private readonly char[] ReplaceChars = new char[]
        {
            '\0',   '\x001',    '\x002',    '\x003',    '\x004',    '\x005',    '\x006',    '\x007',    '\x008',    '\x009',
            '\x00A',    '\x00B',    '\x00C',    '\x00D',    '\x00E',    '\x00F',    '\x010',    '\x011',    '\x012',    '\x013',
            '\x014',    '\x015',    '\x016',    '\x017',    '\x018',    '\x019',    '\x01A',    '\x01B',    '\x01C',    '\x01D',
            '\x01E',    '\x01F' // NUL,SOH~STX~ETX~EOT~ENQ~ACK~BEL~BS,TAB,LF,VT,FF,CR,SO,SI,DLE~DC1~DC2~DC3~DC4~NAK~SYN~ETB~CAN~EM~SUB~ESC~FS~GS~RS~US
        };

        protected AbstractAsyncLogger()
        {
            LogPath = string.Empty;
            LogMessages = new List<byte[]>();
            // The period is Infinite, so each callback re-arms the timer with Timer.Change when it
            // finishes.
            Timer = new Timer(new TimerCallback(FlushLogMessages), null, 2500, Timeout.Infinite);
            AmountOfLoggingBackups = 1;
        }

        public string LogPath { get; set; }
        /// <summary>
        /// Compared in kilobytes using integer division. At the default of 0, any file of 1024
        /// bytes or more is rotated on the next flush.
        /// </summary>
        public int MaxLogFileSize { get; set; }
        /// <summary>
        /// Zero or less turns truncation off.
        /// </summary>
        public int MaxLogLineWidth { get; set; }
        /// <summary>
        /// Passed to Encoding.GetEncoding as a code page number.
        /// </summary>
        public int LogFileEncoding { get; set; }
        public bool EncryptedLogging { get; set; }
        public string EncryptionKey { get; set; }
        public string EncryptionIv { get; set; }

        public int AmountOfLoggingBackups { get; set; }
        protected List<byte[]> LogMessages { get; set; }

        private void FlushLogMessages(object nState)
        {
            if (LogMessagesAvailable)
            {
                lock (Lock)
                {
                    if (LogMessages.Count > 0)
                    {
                        try
                        {
                            bool bBackup = false;
                            using (FileStream fs = File.Open(LogPath, FileMode.Append, FileAccess.Write, FileShare.Read))
                            {
                                // The size is checked before this batch is written. The notice is
                                // queued ahead of the batch, so it ends up in the file being
                                // retired. The lock is reentrant, so AddToLogQueue can take it
                                // again here on the same thread.
                                if (((fs.Length / 1024)) > (MaxLogFileSize))
                                {
                                    AddToLogQueue("Log file size larger than " + MaxLogFileSize + "kb, switching...", true);
                                    bBackup = true;
                                }
                                foreach (var message in LogMessages)
                                {
                                    fs.Write(message, 0, message.Length);
                                }
                            }
                            // Rotation runs only after the file is closed and the queue cleared.
                            // Lines that rotation queues go to the new file on the next flush.
                            LogMessages.Clear();
                            if (bBackup)
                            {
                                BackupLog();
                            }
                        }
                        catch (Exception e)
                        {
                            // The catch calls WriteCritical, which flushes on this thread. A
                            // failure that persists therefore re-enters this method until the
                            // count passes 10 and the queue is dropped.
                            LogErrors++;
                            if (LogErrors > 10)
                            {
                                // We just can't log anything anymore, so you'll just have to lose the data here
                                LogMessages.Clear();
                                EventLog_Write("Error writing to log file: " + e.Message + "; log data dismissed");
                                LogErrors = 0;
                            }
                            else
                            {
                                // It may have just been a short io lock; we'll just have to try it again another time
                                WriteCritical("Error writing to log file: " + e.Message);
                            }
                        }
                    }
                }
            }
            Timer.Change(2500, Timeout.Infinite);
        }

        private void BackupLog()
        {
            // Shifts every backup up one number. With AmountOfLoggingBackups at 3, .bak3 is
            // deleted, .bak2 becomes .bak3, .bak1 becomes .bak2, and the log becomes .bak1.
            // Backups sit next to the log and are named after it without its extension.
            lock (Lock)
            {
                DeleteOldestBackup();
                IncrementBackups();
                BackUp();
            }
        }

        private void DeleteOldestBackup()
        {
            var backupFile = Path.Combine(Path.GetDirectoryName(LogPath),
                Path.GetFileNameWithoutExtension(LogPath) + ".bak" + AmountOfLoggingBackups);
            if (File.Exists(backupFile))
            {
                try
                {
                    File.Delete(backupFile);
                }
                catch (Exception ex)
                {
                    AddToLogQueue("Unable to delete old log backup (\"" + backupFile + "\"): " + ex.Message, true);
                }
            }

        }

        private void IncrementBackups()
        {
            string sLogFile = string.Empty;
            // Counts down from the highest number, so each move targets a name that has already
            // been freed.
            for (int i = AmountOfLoggingBackups - 1; i > 0; i--)
            {
                try
                {
                    sLogFile = Path.Combine(Path.GetDirectoryName(LogPath), Path.GetFileNameWithoutExtension(LogPath) + ".bak" + i);
                    if (File.Exists(sLogFile))
                        File.Move(sLogFile, Path.Combine(Path.GetDirectoryName(LogPath), Path.GetFileNameWithoutExtension(LogPath) + ".bak" + (i + 1)));
                }
                catch (Exception ex)
                {
                    AddToLogQueue("Unable to backup log (\"" + sLogFile + "\"): " + ex.Message, true);
                }
            }
        }

        private void BackUp()
        {
            try
            {
                var bakFile = Path.Combine(Path.GetDirectoryName(LogPath), Path.GetFileNameWithoutExtension(LogPath) + ".bak1");
                File.Move(LogPath, bakFile);
                AddToLogQueue("Previous log entries backed up in another backup", true);
            }
            catch (Exception ex)
            {
                AddToLogQueue("Unable to backup log: " + ex.Message, true);
            }
        }
        
        private void AddToLogQueue(string message, bool important)
        {
            // Lines that are not important are dropped unless ExtendedLogging is on, so Write
            // records nothing while it is off.
            if (this.ExtendedLogging || important)
            {
                int pos = message.IndexOfAny(ReplaceChars);
                // A tab between a and b gives a[09]b. The search resumes after the replaced
                // position, and the inserted characters never match.
                while (pos > -1)
                {
                    message = message.Substring(0, pos) + "[" + ((int)message[pos]).ToString("X2") + "]" + message.Substring(pos + 1);
                    pos = message.IndexOfAny(ReplaceChars, pos + 1);
                }
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sb.Append("] - #");
                sb.Append(Thread.CurrentThread.ManagedThreadId.ToString("d5"));
                sb.Append(" - ");
                sb.Append(message);
                string logMessage = sb.ToString();
                if (this.EncryptedLogging)
                {
                    using (var enc = new AesCryptography(EncryptionKey, EncryptionIv))
                    {
                        logMessage = enc.EncryptToString(logMessage);
                    }
                }
                // Important and encrypted lines are never cut here. Other lines are cut after the
                // prefix is added, on top of the cut that Write already made to the bare
                // message.
                if (!important && !this.EncryptedLogging && MaxLogLineWidth > 0 && logMessage.Length > MaxLogLineWidth)
                {
                    logMessage = logMessage.Substring(0, MaxLogLineWidth);
                }

                // Convert characters to bytes that should be saved to log file in bulk
                byte[] logbytes = Encoding.GetEncoding(LogFileEncoding).GetBytes(logMessage + "\r\n");
                // Only the queue append is guarded, because the timer thread reads and clears the
                // queue under the same lock.
                lock (Lock)
                {
                    // Add log messages to bulk bytes
                    LogMessages.Add(logbytes);
                    LogMessagesAvailable = true;
                }
            }
        }

        public void Flush()
        {
            FlushLogMessages(null);
        }

        /// <summary>
        /// By default this goes through Write, so it is subject to ExtendedLogging and truncation.
        /// </summary>
        public virtual void EventLog_Write(string message)
        {
            Write(message);
        }

        public void WriteCritical(string message)
        {
            AddToLogQueue(message, true);
            Flush();
        }

        private readonly object Lock = new object();

        public void Write(string message)
        {
            if (message.Length > MaxLogLineWidth && MaxLogLineWidth > 0)
            {
                message = message.Substring(0, MaxLogLineWidth);
            }
            AddToLogQueue(message, false);
        }
    }
}

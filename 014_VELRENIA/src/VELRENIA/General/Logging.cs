/*
 * Appends timestamped lines to a log file and rotates it into .old and .ol2 copies once it passes
 * a megabyte limit, which is set through public fields rather than a configuration file. Every
 * write goes through WriteLineToLog under _lock. The alternative-file WriteEntry overloads swap
 * the path and name fields inside that lock and restore them in finally. The parameterless
 * constructor takes its names from the executable and writes nothing, while the four-argument
 * constructor takes a full .log path and writes the startup lines.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

namespace VELRENIA.General
{
    public class Logging : ILog, ILogging
    {
        #region Events
        public event LogDelegate EventLog;
        public void InvokeEventLog(string nText, LogVolume nLogLevel)
        {
            if (EventLog != null)
                EventLog(nText, nLogLevel);
        }
        #endregion

        #region File or class Variables and properties
        private string FLogPath;
        private string FApplicationFilePath;
        private string FLogFileName;
        private string FSmallLogfile;
        private string FOldLogFileName;

        private static Logging FInstance;
        private readonly object _lock = new object();
        private int FNumberOfChars = 80;
        /// <summary>
        /// Created lazily on the first get with the parameterless constructor, which writes no
        /// startup lines. The setter replaces the shared instance.
        /// </summary>
        public static Logging Instance
        {
            get
            {
                if (FInstance == null)
                    FInstance = new Logging();
                return FInstance;
            }
            set { FInstance = value; }
        }
        /// <summary>
        /// Read and turned into bytes on every write, so a change takes effect with the next entry.
        /// 2 means 2097152 bytes, and 0 rotates any non-empty file after each write.
        /// </summary>
        public Double MaxLogSizeMb = 2;
        /// <summary>
        /// The field shares its type's name. C# resolves LogVolume.Low in this class to the enum
        /// member, while a bare LogVolume means this field.
        /// </summary>
        public LogVolume LogVolume = LogVolume.Low;
        /// <summary>
        /// Put after each item by the ArrayList overload of WriteEntry.
        /// </summary>
        public String SeparationCharacter = "\t";
        #endregion

        #region Constructors
        /// <summary>
        /// Uses the executable's directory and name, so Svc.exe gives Svc.log, Svc.old and
        /// Svc.old.ol2, and leaves the public fields at their defaults.
        /// </summary>
        public Logging()
        {
            FApplicationFilePath = Tools.GetApplicationFilePath();
            FLogPath = Path.GetDirectoryName(FApplicationFilePath);
            String ExeFileName = Path.GetFileNameWithoutExtension(FApplicationFilePath);
            FSmallLogfile = ExeFileName + ".log";
            FLogFileName = ExeFileName + ".old";
            FOldLogFileName = FLogFileName + ".ol2";
        }
      
        /// <summary>
        /// nLogFilePath is the full .log path. A failed directory creation throws out of this
        /// constructor.
        /// </summary>
        public Logging(string nLogFilePath, LogVolume nDefVolume, string nAppFilePath, double nMaxLogSize)
        {
            FApplicationFilePath = nAppFilePath;
            FLogPath = Path.GetDirectoryName(nLogFilePath);
            FSmallLogfile = Path.GetFileName(nLogFilePath);
            FLogFileName = Path.GetFileNameWithoutExtension(nLogFilePath) + ".old";
            FOldLogFileName = FLogFileName + ".ol2";
            MaxLogSizeMb = nMaxLogSize;
            LogVolume = nDefVolume;
            if (!string.IsNullOrEmpty(FLogPath) && !new DirectoryInfo(FLogPath).Exists)
                Directory.CreateDirectory(FLogPath);
            WriteStartupLog();
        }
        #endregion

        #region Write functions
        /// <summary>
        /// Paths are joined with a backslash, so an empty FLogPath gives a name rooted at the
        /// current drive, such as \Svc.log. After the append, a file over the limit is rotated:
        /// .ol2 is deleted, .old moves to .ol2 and .log moves to .old. Failures are ignored, and
        /// the next write tries again.
        /// </summary>
        private void WriteLineToLog(string nValue)
        {
            lock (_lock)
            {
                using (var sw = new StreamWriter(FLogPath + "\\" + FSmallLogfile, true))
                {
                sw.WriteLine(nValue);
                sw.Close();
                }
            var smallLogFile = new FileInfo(FLogPath + "\\" + FSmallLogfile);
            if (smallLogFile.Exists && smallLogFile.Length > MaxLogSizeMb * 1024 * 1024)
            {
                try
                {
                    new FileInfo(FLogPath + "\\" + FOldLogFileName).Delete();
                    try
                    {
                        // A missing .old file throws here and is ignored, so the current file can
                        // still be moved.
                        var oldLog = new FileInfo(FLogPath + "\\" + FLogFileName);
                        oldLog.MoveTo(FLogPath + "\\" + FOldLogFileName);
                    }

                    catch (Exception)
                    {
                    }
                    smallLogFile.MoveTo(FLogPath + "\\" + FLogFileName);
                }
                catch (Exception)
                {
                }
            }
            }
        }
        /// <summary>
        /// Written only when LogVolume compares greater than or equal to the entry's level.
        /// Exceptions, including those from event handlers, are swallowed.
        /// </summary>
        public void WriteEntry(String nValue, LogVolume nLogLevel)
        {
            try
            {
                lock (_lock)
                {
                    if (LogVolume >= nLogLevel)
                    {
                        WriteLineToLog(Tools.GetLogTimestamp() + " - " + nValue);
                        InvokeEventLog(nValue, nLogLevel);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stamps the caller's time as yyyy-MM-dd HH:mm:ss instead of the current timestamp.
        /// </summary>
        public void WriteEntry(DateTime nDateTime, string nValue, LogVolume nLogLevel)
        {
            try
            {
                lock (_lock)
                {
                    if (LogVolume >= nLogLevel)
                    {
                        WriteLineToLog(nDateTime.ToString("yyyy-MM-dd HH:mm:ss") + " - " + nValue);
                        InvokeEventLog(nValue, nLogLevel);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// .log is appended to the name, so it should come without an extension: audit gives
        /// audit.log, audit.old and audit.ol2 in FLogPath. The fields are restored in finally while
        /// _lock is still held.
        /// </summary>
        public void WriteEntry(string nAlternativeLogFile, string nValue, LogVolume nLogLevel)
        {
            lock (_lock)
            {
                string OldLogFileName = FLogFileName;
                string OoldLogFileName = FOldLogFileName;
                string SmallLogfile = FSmallLogfile;
                try
                {
                    FLogFileName = nAlternativeLogFile + ".old";
                    FOldLogFileName = nAlternativeLogFile + ".ol2";
                    FSmallLogfile = nAlternativeLogFile + ".log";
                    if (LogVolume >= nLogLevel)
                    {
                        WriteLineToLog(Tools.GetLogTimestamp() + " - " + nValue);
                        InvokeEventLog(nValue, nLogLevel);
                    }
                }
                catch
                {
                }
                finally
                {
                    FLogFileName = OldLogFileName;
                    FOldLogFileName = OoldLogFileName;
                    FSmallLogfile = SmallLogfile;
                }
            }
        }

        /// <summary>
        /// Strips an extension first, so audit.txt becomes audit. The directory is created before
        /// the try when missing, so creation errors propagate. An empty directory keeps FLogPath,
        /// and all four fields are restored in finally.
        /// </summary>
        public void WriteEntry(string nAlternativeLogDirectory, string nAlternativeLogFile, string nValue, LogVolume nLogLevel)
        {
            lock (_lock)
            {
                if (Path.HasExtension(nAlternativeLogFile))
                    nAlternativeLogFile = Path.GetFileNameWithoutExtension(nAlternativeLogFile);

                if (!string.IsNullOrEmpty(nAlternativeLogDirectory))
                {
                    var info = new DirectoryInfo(nAlternativeLogDirectory);
                    if (!info.Exists)
                        info.Create();
                }

                string OlogPath = FLogPath;
                string OldLogFileName = FLogFileName;
                string OoldLogFileName = FOldLogFileName;
                string OsmallLogfile = FSmallLogfile;
                try
                {
                    if (!string.IsNullOrEmpty(nAlternativeLogDirectory))
                        FLogPath = nAlternativeLogDirectory;

                    FLogFileName = nAlternativeLogFile + ".old";
                    FOldLogFileName = nAlternativeLogFile + ".ol2";
                    FSmallLogfile = nAlternativeLogFile + ".log";
                    if (LogVolume >= nLogLevel)
                    {
                        WriteLineToLog(Tools.GetLogTimestamp() + " - " + nValue);
                        InvokeEventLog(nValue, nLogLevel);
                    }
                }
                catch
                {
                }
                finally
                {
                    FLogPath = OlogPath;
                    FLogFileName = OldLogFileName;
                    FOldLogFileName = OoldLogFileName;
                    FSmallLogfile = OsmallLogfile;
                }
            }
        }

        /// <summary>
        /// Every item is followed by SeparationCharacter, the last one included. Items must be
        /// strings or the foreach cast throws, and no event is raised.
        /// </summary>
        public void WriteEntry(ArrayList nArray, LogVolume nLogLevel)
        {
            if (LogVolume >= nLogLevel)
            {
                var SB = new StringBuilder();
                foreach (string s in nArray)
                {
                    SB.Append(s);
                    SB.Append(SeparationCharacter);
                }
                WriteLineToLog(Tools.GetLogTimestamp() + " " + SB.ToString());
            }
        }

        public void WriteSeparationLine(LogVolume nLogLevel)
        {
            if (LogVolume >= nLogLevel)
            {
                var SB = new StringBuilder();
                for (int i = 0; i < FNumberOfChars; i++)
                    SB.Append("*");
                WriteLineToLog(SB.ToString());
            }
        }
        
        /// <summary>
        /// For Medium (6 chars) both halves count 3, giving 36 stars, a space, MEDIUM, a space and
        /// 36 stars: 80 in all.
        /// </summary>
        public void WriteHeader(string nHeader, LogVolume nLogLevel)
        {
            if (LogVolume >= nLogLevel)
            {
                var SB = new StringBuilder();
                int OriginalStringLength = Convert.ToInt32(Math.Round(nHeader.Length / 2.0));
                int StringLength = nHeader.Length - OriginalStringLength;
                for (int i = 0; i < FNumberOfChars / 2 - (OriginalStringLength + 1); i++)
                    SB.Append("*");
                SB.Append(" ");
                SB.Append(nHeader.ToUpper());
                SB.Append(" ");
                for (int i = 0; i < FNumberOfChars / 2 - (StringLength + 1); i++)
                    SB.Append("*");
                WriteLineToLog(SB.ToString());
            }
        }
        
        /// <summary>
        /// Each non-null, non-indexed public property goes through WriteEntry as Name: value, so
        /// every line is level-checked and raises EventLog.
        /// </summary>
        public void LogObject(object nObject, Type nType, LogVolume nLogLevel)
        {
            foreach (System.Reflection.PropertyInfo pi in nObject.GetType().GetProperties())
            {
                if (pi.GetIndexParameters().Length > 0)
                    continue;
                object o = pi.GetValue(nObject, null);
                if (o != null)
                    WriteEntry(pi.Name + ": " + o, nLogLevel);
            }
        }

        /// <summary>
        /// Two line breaks result, because WriteLine adds its own terminator after the CR LF.
        /// </summary>
        public void WriteNewLine()
        {
            WriteLineToLog("\r\n");
        }

        /// <summary>
        /// Only the four-argument constructor calls this; after the parameterless one it runs only
        /// if a caller invokes it.
        /// </summary>
        public void WriteStartupLog()
        {
            WriteEntry("*****************************************", LogVolume.Low);
            var startupStr = "Start " + Path.GetFileNameWithoutExtension(FApplicationFilePath) + " version " + Tools.GetFileVersion(FApplicationFilePath);
            WriteEntry(startupStr, LogVolume.Low);
            WriteEntry("LogVolume: " + LogVolume, LogVolume.Low);
        }
        /// <summary>
        /// Writes the Stop line at Low level. This class has no finalizer, so the line is written
        /// only when this method is called.
        /// </summary>
        public void WriteExitLog()
        {
            WriteEntry("Stop " + Path.GetFileNameWithoutExtension(FApplicationFilePath), LogVolume.Low);
        }
        #endregion

        #region ILogging Members

        /// <summary>
        /// Maps the interface call onto a Low-level entry.
        /// </summary>
        void ILogging.WriteLog(string message)
        {
            this.WriteEntry(message, LogVolume.Low);
        }

        #endregion
    }
}

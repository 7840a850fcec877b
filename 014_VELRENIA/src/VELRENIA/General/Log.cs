/*
 * Appends timestamped text lines to a log file and rotates it through up to two older copies once
 * it grows past a size limit. Settings come either from an XML configuration file, which Init
 * reads and creates with defaults when it is missing, or from the long constructor's arguments.
 * Both paths fill the same FConfigurationValues table and then write the startup lines. Every
 * write ends in WriteLineToLog, which takes _lock, may replace the line with an encrypted string,
 * appends it and then checks the size. The alternative-file WriteEntry overloads swap the path and
 * name fields under _lock and restore them in finally.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;
using VELRENIA.Security;

namespace VELRENIA.General
{
    public class Log : ILog, ILogging
    {

        #region Events
        /// <summary>
        /// Raised by the single-message WriteEntry overloads with the text before the timestamp is
        /// added; handlers run on the writing thread while _lock is held.
        /// </summary>
        public event LogDelegate EventLog;
        public void InvokeEventLog(string nText, LogVolume nLogLevel)
        {
            if (EventLog != null)
            {
                EventLog(nText, nLogLevel);
            }
        }
        #endregion
        #region File or class Variables and properties
        private string FLogPath;
        private string FApplicationFilePath;
        private string FLogFileName;
        private string FSmallLogfile;
        private string FOldLogFileName;
        private string FConfigurationFileName;
        /// <summary>
        /// Holds MaxLogSizeMb, SeparationCharacter and EncryptedLogging, plus EncryptionKey and
        /// EncryptionIv when encryption is configured, all as strings that are parsed where they
        /// are read. Add throws on a duplicate key, so each table is filled only once.
        /// </summary>
        private Hashtable FConfigurationValues;
        private LogVolume FLogVolume;
        /// <summary>
        /// Limit in bytes. A value of 0 means it has not been computed yet, and WriteLineToLog then
        /// derives it from MaxLogSizeMb, so 2 gives 2 * 1024 * 1024 = 2097152.
        /// </summary>
        double MaxLogFileSize;
        private static Log FInstance;
        private static readonly object FInstanceLock = new object();
        private readonly object _lock = new object();
        /// <summary>
        /// Width of separation lines and headers.
        /// </summary>
        private int FNumberOfChars = 80;
        /// <summary>
        /// Created lazily on the first get with the parameterless constructor, so the configuration
        /// beside the executable is read at that moment. The lock keeps two threads from both
        /// constructing it, and the setter replaces the shared instance directly.
        /// </summary>
        public static Log Instance
        {
            get
            {
                lock (FInstanceLock)
                {
                    if (FInstance == null)
                        FInstance = new Log();
                    return FInstance;
                }
            }
            set { FInstance = value; }
        }
        #endregion

        #region Constructors
        public Log()
        {
            Init("", string.Empty);
        }
        /// <summary>
        /// Writes the Stop line when the garbage collector finalizes the instance, using the same
        /// write path as other entries.
        /// </summary>
        ~Log()
        {
            WriteExitLog();
        }

        public Log(string nConfigurationFile)
        {
            Init(nConfigurationFile, string.Empty);
        }

        public Log(string nConfigurationFile, string nLogFilePath)
        {
            Init(nConfigurationFile, nLogFilePath);
        }
      
        /// <summary>
        /// Chains to the full constructor with encryption off and no key or IV.
        /// </summary>
        public Log(string nLogFilePath, LogVolume nDefVolume, string nAppFilePath, double nMaxLogSize) : this(nLogFilePath,nDefVolume,nAppFilePath,nMaxLogSize, false, null, null)
        {

        }

        /// <summary>
        /// Takes the full path of the .log file, so logs\Svc.log gives Svc.log, Svc.old and
        /// Svc.old.ol2 in logs. No configuration file is read here: the arguments fill the table
        /// directly, and the megabyte limit is turned into bytes at once.
        /// </summary>
        public Log(string nLogFilePath, LogVolume nDefVolume, string nAppFilePath, double nMaxLogSize, bool encryptedLogging, string encryptionKey, string encryptionIv)
        {
            FApplicationFilePath = nAppFilePath;
            FLogPath = Path.GetDirectoryName(nLogFilePath);
            FSmallLogfile = Path.GetFileName(nLogFilePath);
            FLogFileName = Path.GetFileNameWithoutExtension(nLogFilePath) + ".old";
            FOldLogFileName = FLogFileName + ".ol2";
            FConfigurationValues = new Hashtable();
            FConfigurationValues.Add("MaxLogSizeMb", nMaxLogSize.ToString());
            FConfigurationValues.Add("SeparationCharacter", "\t");
            FConfigurationValues.Add("EncryptedLogging", encryptedLogging.ToString());
            FConfigurationValues.Add("EncryptionKey", encryptionKey);
            FConfigurationValues.Add("EncryptionIv", encryptionIv);
            FLogVolume = nDefVolume;
            MaxLogFileSize = nMaxLogSize * 1024.0 * 1024.0;
            // A bare file name has an empty directory part, so creation is skipped and the name
            // resolves against the current directory at write time. A failed creation is
            // swallowed, and later writes then throw from WriteLineToLog.
            if (!string.IsNullOrEmpty(FLogPath) && !new DirectoryInfo(FLogPath).Exists)
            {
                try
                {
                    Directory.CreateDirectory(FLogPath);
                }
                catch (Exception )
                {
                }
            }
            // Runs after the table and volume are set, so the LogVolume line reports the value in
            // effect.
            WriteStartupLog();
        }
        /// <summary>
        /// Here nLogFilePath names a directory, which is created if missing. File names always come
        /// from the executable, so Svc.exe gives Svc.log, Svc.old and Svc.old.ol2. Without
        /// nConfigurationFile the settings are read from Svc.xml beside the executable.
        /// </summary>
        private void Init(string nConfigurationFile, string nLogFilePath)
        {

            FApplicationFilePath = Tools.GetApplicationFilePath();
            if (string.IsNullOrEmpty(nLogFilePath))
                FLogPath = Path.GetDirectoryName(FApplicationFilePath);
            else
            {
                FLogPath = nLogFilePath;
                if (!Directory.Exists(FLogPath))
                    Directory.CreateDirectory(FLogPath);
            }
            string ExeFileName = Path.GetFileNameWithoutExtension(FApplicationFilePath);
            FSmallLogfile = ExeFileName + ".log";
            FLogFileName = ExeFileName + ".old";
            FOldLogFileName = FLogFileName + ".ol2";
            FConfigurationValues = new Hashtable();

            if (string.IsNullOrEmpty(nConfigurationFile))
                FConfigurationFileName = Path.Combine(Path.GetDirectoryName(FApplicationFilePath), ExeFileName + ".xml");
            else
                FConfigurationFileName = nConfigurationFile;

            // Must run before WriteStartupLog, because it sets FLogVolume and fills the table that
            // WriteLineToLog reads.
            ReadConfigFile();

            WriteStartupLog();
        }

        /// <summary>
        /// Creates the default file when it is missing. Errors from that check or that write are
        /// swallowed, but Load still runs and throws if the file cannot be read, and that exception
        /// leaves the constructor.
        /// </summary>
        private void ReadConfigFile()
        {
            try
            {
                bool exists = new FileInfo(FConfigurationFileName).Exists;
                if (!exists)
                {
                    WriteDefaultConfigFile();
                }
            }
            catch { }
            var xmlDoc = new XmlDocument();
            // With a null resolver the document does not load external resources such as DTDs.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(FConfigurationFileName);
            XmlNode xd = xmlDoc.SelectSingleNode("//LoggingConfiguration");
            InsertConfigValuesInHashTable(xd);
        }

        public void SetLogVolume(LogVolume nLogVolume)
        {
            FLogVolume = nLogVolume;
        }


        /// <summary>
        /// The // expressions search from the document root, not just below xmlNode. MaxLogSizeMb,
        /// SeparationCharacter and LogLevel must be present, since InnerText is read without a null
        /// check. When EncryptedLogging exists, EncryptionKey and EncryptionIv must exist too.
        /// </summary>
        private void InsertConfigValuesInHashTable(XmlNode xmlNode)
        {
            FConfigurationValues.Add("MaxLogSizeMb", xmlNode.SelectSingleNode("//MaxLogSizeMb").InnerText);
            FConfigurationValues.Add("SeparationCharacter", xmlNode.SelectSingleNode("//SeparationCharacter").InnerText);
            // The default file stores the two characters backslash and t; they are turned into a
            // real tab here.
            if ((string)FConfigurationValues["SeparationCharacter"] == "\\t")
                FConfigurationValues["SeparationCharacter"] = "\t";

            // Only the exact texts Low, Medium and High are matched; any other value leaves
            // FLogVolume unchanged.
            switch (xmlNode.SelectSingleNode("//LogLevel").InnerText)
            {
                case "Low":
                    FLogVolume = VELRENIA.General.LogVolume.Low;
                            break;
                case "Medium":
                    FLogVolume = VELRENIA.General.LogVolume.Medium;
                            break;
                case "High":
                    FLogVolume = VELRENIA.General.LogVolume.High;
                            break;

            }

            if (xmlNode.SelectSingleNode("//EncryptedLogging") == null)
            {
                FConfigurationValues.Add("EncryptedLogging", "false");
            }
            else
            {
                FConfigurationValues.Add("EncryptedLogging", xmlNode.SelectSingleNode("//EncryptedLogging").InnerText);
                FConfigurationValues.Add("EncryptionKey", xmlNode.SelectSingleNode("//EncryptionKey").InnerText);
                FConfigurationValues.Add("EncryptionIv", xmlNode.SelectSingleNode("//EncryptionIv").InnerText);
            }
        }


        /// <summary>
        /// Writes a 2 MB limit, the Medium level and the tab separator in escaped form. No
        /// encryption elements are written, so ReadConfigFile then records EncryptedLogging as
        /// false.
        /// </summary>
        private void WriteDefaultConfigFile()
        {
            var xtw = new XmlTextWriter(FConfigurationFileName, Encoding.UTF8) {Formatting = Formatting.Indented, Indentation = 8};
            xtw.WriteStartDocument();
            xtw.WriteStartElement("LoggingConfiguration");
            xtw.WriteElementString("MaxLogSizeMb", "2");
            xtw.WriteElementString("LogLevel", "Medium");
            xtw.WriteElementString("SeparationCharacter", "\\t");
            xtw.WriteEndElement();
            xtw.WriteEndDocument();
            xtw.Flush();
            xtw.Close();
        }

        #endregion

        #region Write functions

        /// <summary>
        /// Appends one line, then rotates when the file exceeds the limit: the .ol2 copy is
        /// deleted, .old becomes .ol2 and the current .log becomes .old, so at most three files
        /// exist. The lock is reentrant for the same thread, so callers that already hold _lock do
        /// not block here.
        /// </summary>
        private void WriteLineToLog(string nValue)
        {
            lock (_lock)
            {
                using (TextWriter sw = new StreamWriter(Path.Combine(FLogPath, FSmallLogfile), true))
                {
                    // When EncryptedLogging parses as true, the line is replaced by the string
                    // EncryptToString returns, built from the EncryptionKey and EncryptionIv
                    // values. A value that Convert.ToBoolean cannot parse throws instead.
                    if (Convert.ToBoolean(FConfigurationValues["EncryptedLogging"]))
                        using (var tripleDesCryptography = new AesCryptography(FConfigurationValues["EncryptionKey"].ToString(), FConfigurationValues["EncryptionIv"].ToString()))
                            nValue = tripleDesCryptography.EncryptToString(nValue);

                    sw.WriteLine(nValue);
                    sw.Close();
                }

            var SmallLogFile = new FileInfo(Path.Combine(FLogPath,FSmallLogfile));
            if (SmallLogFile.Exists)
            {
		        // A configured 0 keeps the limit at 0, so any non-empty file is rotated after each
		        // write.
		        if (MaxLogFileSize == 0)
			        MaxLogFileSize = Convert.ToDouble(FConfigurationValues["MaxLogSizeMb"]) * 1024.0 * 1024.0;
                if (SmallLogFile.Length > MaxLogFileSize)
		        {
                    try
                    {
                        // FileInfo.Delete does not throw for a missing file, so the first rotation
                        // gets past this step.
                        new FileInfo(Path.Combine(FLogPath,FOldLogFileName)).Delete();
                        try
                        {
                            // A missing .old file throws here and is ignored, so the current file
                            // can still be moved.
                            FileInfo oldLog = new FileInfo(Path.Combine(FLogPath, FLogFileName));
                            oldLog.MoveTo(Path.Combine(FLogPath, FOldLogFileName));
                        }
                        catch { }
                        // If this move fails, the file keeps growing and the next write checks the
                        // size again.
                        SmallLogFile.MoveTo(Path.Combine(FLogPath, FLogFileName));
                    }
                    catch { }
		        }
	        }
            }
        }


        /// <summary>
        /// An entry is written only when the configured volume compares greater than or equal to
        /// its level. Any exception is swallowed, including one from an event handler.
        /// </summary>
        public void WriteEntry(string nValue, LogVolume nLogLevel)
        {
            try
            {
                lock (_lock)
                {
                    if (FLogVolume >= nLogLevel)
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
        /// Stamps the caller's time as year-month-day and 24-hour time instead of
        /// Tools.GetLogTimestamp.
        /// </summary>
        public void WriteEntry(DateTime nDateTime, string nValue, LogVolume nLogLevel)
        {
            try
            {
                lock (_lock)
                {
                    if (FLogVolume >= nLogLevel)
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
        /// maximumLogSize goes straight into MaxLogFileSize, so it is a byte count, not megabytes.
        /// It applies to this call only and is restored afterwards; a 0 makes WriteLineToLog use
        /// the configured limit for this write.
        /// </summary>
        public void WriteEntry(string nAlternativeLogFile, string nValue, LogVolume nLogLevel, double maximumLogSize)
        {
            lock (_lock)
            {
                double originalMaxLogSize = MaxLogFileSize;
                MaxLogFileSize = maximumLogSize;
                WriteEntry(nAlternativeLogFile, nValue, nLogLevel);
                MaxLogFileSize = originalMaxLogSize;
            }
        }

        /// <summary>
        /// Redirects one entry to nAlternativeLogFile in the same directory: audit writes audit.log
        /// and rotates through audit.old and audit.ol2, while audit.txt would give audit.txt.log.
        /// Other threads never see the swapped names, because every file write reads them inside
        /// _lock.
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
                    if (FLogVolume >= nLogLevel)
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
        /// Strips an extension first, so audit.txt becomes audit and writes audit.log. A missing
        /// directory is created before the try, so a failure there propagates. An empty directory
        /// keeps FLogPath.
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
                    if (FLogVolume >= nLogLevel)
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
        /// Puts the configured separator after every item, the last one included, so a and b give
        /// a, tab, b, tab. Items must be strings or the foreach cast throws. This overload raises
        /// no event and catches no exceptions.
        /// </summary>
        public void WriteEntry(ArrayList nArray, LogVolume nLogLevel)
        {
            if (FLogVolume >= nLogLevel)
            {
                var SB = new StringBuilder();
                foreach (string s in nArray)
                {
                    SB.Append(s);
                    SB.Append(FConfigurationValues["SeparationCharacter"]);
                }
                WriteLineToLog(Tools.GetLogTimestamp() + " " + SB.ToString());
            }
        }

        /// <summary>
        /// Writes FNumberOfChars asterisks, 80 by default.
        /// </summary>
        public void WriteSeparationLine(LogVolume nLogLevel)
        {
            if (FLogVolume >= nLogLevel)
            {
                var SB = new StringBuilder();
                for (int i = 0; i < FNumberOfChars; i++)
                    SB.Append("*");
                WriteLineToLog(SB.ToString());
            }
        }

        /// <summary>
        /// Centres the upper-cased header in an 80-character line. For Start (5 chars),
        /// Math.Round(2.5) rounds to even and gives 2, so StringLength is 3. The left run is 40 - 3
        /// = 37 stars and the right run 40 - 4 = 36, and 37 + 1 + 5 + 1 + 36 = 80. Headers of 78
        /// characters or more get no stars.
        /// </summary>
        public void WriteHeader(string nHeader, LogVolume nLogLevel)
        {
            if (FLogVolume >= nLogLevel)
            {
                StringBuilder SB = new StringBuilder();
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
        /// Writes one entry per public property of the runtime type, as Name: value. Indexers are
        /// skipped because GetValue with no index arguments throws for them, and null values are
        /// left out.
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
        /// WriteLine adds its own terminator after the CR LF, so two line breaks are written, with
        /// no level check and no event.
        /// </summary>
        public void WriteNewLine()
        {
            WriteLineToLog("\r\n");
        }

        /// <summary>
        /// All three lines use LogVolume.Low, so they appear whenever the configured volume
        /// compares at least Low.
        /// </summary>
        private void WriteStartupLog()
        {
            WriteEntry("*****************************************", LogVolume.Low);
            string startupStr = "Start " + Path.GetFileNameWithoutExtension(FApplicationFilePath) + " version " + Tools.GetFileVersion(FApplicationFilePath);
            WriteEntry(startupStr, LogVolume.Low);
            WriteEntry("LogVolume: " + FLogVolume, LogVolume.Low);
        }
        private void WriteExitLog()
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

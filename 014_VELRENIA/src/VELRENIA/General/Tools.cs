/*
 * Static helpers for an application: parsing address strings, quoting text, a two-byte XOR
 * checksum over a file, CSV loading into a DataTable and conversion of tables to lists of
 * hashtables, time and boolean conversions, exception dumps, bit conversions and file version
 * lookup. FModuleName and FAppFilePath are shared state. GetApplicationFilePath computes the path
 * once and caches it, and GetConfigurationFileName and DumpExceptionToFile build on that path.
 * ModuleName therefore only affects the path if it is set before the first call that resolves it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;

namespace VELRENIA.General
{
	/// <summary>
	/// Summary description for Tools.
	/// </summary>
	public class Tools
	{
        /// <summary>Delegates
        /// </summary>
		#region Delegates

		public delegate void CodeBlockDelegate();

		#endregion

        /// <summary>
        /// When non-empty before the first path lookup, this name is joined to the calling
        /// assembly's directory; otherwise the lookup sets it to the executable's file name without
        /// extension.
        /// </summary>
        private static string FModuleName;

		public static string ModuleName
		{
		    get { return FModuleName; }
		    set { FModuleName = value; }
		}


        /// <summary>GetIpAdresAndPort
        /// </summary>
		#region GetIpAdresAndPort

		public static void GetIpAdressAndPort(string nSrc, ref string nAddress, ref int nPort)
		{
			var source = nSrc.Split(new[] {':'});
			if (source.Length > 1)
			{
				nPort = Convert.ToInt32((source[1]));
				nAddress = source[0];
			}
			else
			{
				nAddress = nSrc;
				nPort = 80;
			}
		}

		#endregion

        /// <summary>GetConfigurationFileName
        /// </summary>
		#region GetConfigurationFileName

		public static string GetConfigurationFileName()
		{
			// Only a file name is returned, with no directory: an application path ending in
			// App.exe gives "App.xml".
			return Path.GetFileNameWithoutExtension(GetApplicationFilePath()) + ".xml";
		}

		#endregion

        /// <summary>EscapeQuotes
        /// </summary>
		#region EscapeQuotes

		public static string EscapeQuotes(string nInput)
		{
			// Double quotes are first turned into single quotes, and then every single quote is
			// doubled, so a"b becomes a''b.
			return nInput.Replace("\"", "'").Replace("'", "''");
		}

		#endregion

        /// <summary>DoubleQuotedStr
        /// </summary>
		#region DoubleQuotedStr
		
		public static string DoubleQuotedStr(string AString)
		{
			return "\"" + AString + "\"";
		}

		#endregion

		#region SingleQuotedStr
		
		public static string SingleQuotedStr(string nString)
		{
			return "'" + nString + "'";
		}

		#endregion

        /// <summary>CalculateCRC
        /// </summary>
		#region CalculateCRC

		public static int CalculateCRC(FileStream nFileStream)
		{
			var fileContentsBuffer = new byte[1024];
			int index = 0;
			int bytesRead = 0;
			nFileStream.Seek(0, SeekOrigin.Begin);

			// Bytes at even offsets are XORed into highByte and bytes at odd offsets into lowByte,
			// both starting at 0xFF. Blocks are 1024 bytes long, an even count, so the per-block
			// index has the same parity as the file offset. Example: a file holding 0x01 0x02
			// gives 0xFE and 0xFD, which is 65277. The stream is rewound both before and after the
			// scan.
			uint lowByte = 0xFF;
			uint highByte = 0xFF;

			do
			{
				bytesRead = nFileStream.Read(fileContentsBuffer, 0, 0x400);
				index = 0;
				while (index < bytesRead)
				{
					if ((index % 2) == 0)
					{
						highByte ^= Convert.ToByte((fileContentsBuffer[index]));
					}
					else
					{
						lowByte ^= Convert.ToByte((fileContentsBuffer[index]));
					}
					++index;
				}

			} while (bytesRead == 0x400);
			nFileStream.Seek(0, SeekOrigin.Begin);
			return Convert.ToInt32((highByte << 8) + lowByte);
		}

		#endregion

        /// <summary>GetDataTableFromCsv
        /// </summary>
		#region GetDataTableFromCsv
		
		public static DataTable GetDataTableFromCsv(string nPath, char nSeparatorCharacter)
		{
            var dataTable = new DataTable();
			var data = new List<string[]>();

			using (var reader = new StreamReader(nPath))
			{
				string line;
			    while ((line = reader.ReadLine()) != null)
			    {
			        string[] listData = line.Split(nSeparatorCharacter);
			        data.Add(listData);
			    }
			}

			// The column count comes from the first line, and the columns get default names. An
			// empty file gives a table with no columns and no rows. Later lines with fewer fields
			// leave the remaining cells empty.
			for (int i = 0; i < (data.Count > 0 ? data[0].Length : 0); i++)
			{
				dataTable.Columns.Add();
			}

			foreach (string[] s in data)
			{
				dataTable.Rows.Add(s);
			}

			return dataTable;
		}

		#endregion

        /// <summary>ConvertResultToSoapStructure
        /// </summary>
		#region ConvertResultToSoapStructure

		public static Collection<Hashtable> ConvertResultToSoapStructure(DataTable nDataTable)
		{
			var dataList = new Collection<Hashtable>();

			for (int i = 0; i < nDataTable.Rows.Count; i++)
			{
				var data = new Hashtable();
				for (int k = 0; k < nDataTable.Columns.Count; k++)
				{
					// Each row becomes a Hashtable keyed by column name, and every cell is stored
					// as its ToString text.
					data.Add(nDataTable.Columns[k].ColumnName, nDataTable.Rows[i][k].ToString());
				}
				dataList.Add(data);
			}

			return dataList;
		}

		#endregion

		#region TimeSpanToString

		public static string TimeSpanToString(TimeSpan nTimeSpan)
		{
			// Hours are not wrapped into days: 1 day, 2 h, 5 min, 7 s gives "26:05:07".
			return Math.Truncate(nTimeSpan.TotalHours).ToString("0") + ":" + nTimeSpan.Minutes.ToString("D2") + ":" +
				   nTimeSpan.Seconds.ToString("D2");
		}

		#endregion

        #region StringToTimeSpan

		public static TimeSpan StringToTimeSpan(string s)
		{
			var parts = s.Split(':');
            
			// Only an "h:m:s" string with exactly three parts is parsed; any other part count
			// returns TimeSpan.MaxValue, and a non-numeric part throws.
			if(parts.Length == 3)
			    return new TimeSpan(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));
			return TimeSpan.MaxValue;
		}

        #endregion

        #region StringToBoolean

        public static bool StringToBoolean(string s)
        {
            int temp = 0;
            // An integer maps to false only when it is 0. Other text is true only when it starts
            // with 'T' or 't', so "Yes" gives false. An empty string reaches s[0] and throws.
            if (Int32.TryParse(s, out temp))
            {
                if (temp == 0) return false; else return true;
            }
            else
                if (Char.ToUpper(s[0]) == 'T')
                    return true;
                else
                    return false; 
        }

        #endregion

		#region SecondsBetween
		
		public static int SecondsBetween(DateTime now, DateTime then)
		{
			// The difference is made absolute, so the order of the arguments does not matter, and
			// fractions are dropped: 2.9 s gives 2.
			return (int) Math.Truncate(Math.Abs(now.Subtract(then).TotalSeconds));
		}

		#endregion

        /// <summary>WriteExceptionInfoToFile
        /// </summary>
		#region WriteExceptionInfoToFile

		private static void WriteExceptionInfoToFile(StreamWriter nStream, Exception nException)
		{
			nStream.WriteLine("Exception type: " + nException.GetType().FullName);
			nStream.WriteLine("Message:" + nException.Message);
			nStream.WriteLine("StackTrace:");
			nStream.WriteLine(nException.StackTrace);

			// The method recurses through the InnerException chain, so inner exceptions are
			// written after the outer one, each with its own type, message and stack trace.
			if(nException.InnerException != null)
				WriteExceptionInfoToFile(nStream, nException.InnerException);
		}

		#endregion

        /// <summary>GetValueFromMetaTag
        /// </summary>
		#region GetValueFromMetaTag

		public static string GetValueFromMetaTag(string nMetaString, string nKey)
		{
			// Both strings are upper-cased for a case-insensitive match, so the returned value is
			// upper-case too. Example: "[Ver=1.2][Id=7]" with key "id=" gives "7". A ']' must
			// follow the key; otherwise endIndex is -1 and Substring throws.
			nMetaString = nMetaString.ToUpper();
			nKey = nKey.ToUpper();

			int keyIndex = nMetaString.IndexOf(nKey);
			if (keyIndex < 0)
				return String.Empty;
			int firstIndex = keyIndex + nKey.Length;
			int endIndex = nMetaString.IndexOf(']', firstIndex);

			return nMetaString.Substring(firstIndex, endIndex - firstIndex);
		}

        #endregion
        
        /// <summary>Crash
        /// </summary>
		#region Crash
        
        [Obsolete("Use throw new NullReferenceException()")]
		public static void Crash()
		{
            string aVar = null;
            // Reading Length on a null string raises NullReferenceException, and that exception is
            // the method's whole effect.
            int aLen = aVar.Length;
		}

		#endregion

        /// <summary>IgnoreException
        /// </summary>
		#region IgnoreException

        [Obsolete("Don't ignore exceptions")]
		public static void IgnoreException(CodeBlockDelegate nCodeBlock)
		{
            try
            {
                // Any exception thrown by the delegate is caught and discarded.
                nCodeBlock();
            }
            catch
            {
                
            }
		}

		#endregion

        /// <summary>CorrectFullName
        /// </summary>
		#region CorrectFullName

        [Obsolete("Use Path.Combine() to prevent double backslashes")]
		public static string CorrectFullName(string nName)
		{
			// The string is first collapsed from "//" to "/", and then a doubled platform
			// separator is collapsed to a single one.
			string simpleDirSepPath = nName.Replace("//","/"); //We know it should be a dir name
			string doubleDirSepPath = Path.DirectorySeparatorChar + Path.DirectorySeparatorChar.ToString();
			return simpleDirSepPath.Replace(doubleDirSepPath, Path.DirectorySeparatorChar.ToString());
		}

		#endregion

		#region GetNow

		public static DateTime GetNow()
		{
			return DateTime.Now;
		}

		#endregion

		#region GetLogTimestamp

		public static string GetLogTimestamp()
		{
			// TickCount is padded to ten digits and only its last four are kept, which adds a
			// finer counter after the second-resolution time, for example "yyyy-MM-dd HH:mm:ss
			// 6789".
			var secondsInTimestampString = Environment.TickCount.ToString("D10");
			secondsInTimestampString = secondsInTimestampString.Substring(secondsInTimestampString.Length - 4, 4);
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + secondsInTimestampString;
		}

		#endregion

        /// <summary>DumpExceptionToFile
        /// </summary>
		#region DumpExceptionToFile

		public static void DumpExceptionToFile(Exception nException)
		{
			// The dump goes next to the application path, and a new GUID in its name keeps each
			// dump from overwriting earlier ones.
			string fileName = Path.Combine(Path.GetDirectoryName(GetApplicationFilePath()), "exception." + Guid.NewGuid().ToString() + ".log");
			Log.Instance.WriteEntry("Dumping extended exception to " + fileName, LogVolume.Low);
			
			using (var stream = new StreamWriter(fileName))
			{
				WriteExceptionInfoToFile(stream, nException);
				// After the exception chain, the stack of the code doing the dump is appended.
				stream.WriteLine("Environment.Stacktrace:");
				stream.WriteLine(Environment.StackTrace);
			}
		}

		#endregion

        /// <summary>IsNumeric
        /// </summary>
		#region IsNumeric

		public bool IsNumeric(string nValue, NumberStyles nNumberStyle)
		{
			double result = 0;
			// Parsing uses the current culture, so the accepted decimal and group separators
			// depend on it.
			return Double.TryParse(nValue, nNumberStyle, CultureInfo.CurrentCulture, out result);
		}

		#endregion

        /// <summary>GetApplicationFilePath
        /// </summary>
		#region GetApplicationFilePath

		private static string FAppFilePath = "";

		public static string GetApplicationFilePath()
		{
			// Once a non-empty path is cached, later changes to ModuleName have no effect on it.
			// If neither branch finds a path, the field stays "" and the next call tries again.
			if (FAppFilePath == "")
            {
				if (!String.IsNullOrEmpty(FModuleName))
                {
                    // CodeBase is a file URI; "vshost." is removed from it, and LocalPath turns
                    // the URI into a file system path.
                    Uri currentAssemblyLocation = new Uri(Assembly.GetCallingAssembly().GetName().CodeBase.Replace("vshost.", ""));

					FAppFilePath = Path.Combine(Path.GetDirectoryName(currentAssemblyLocation.LocalPath), FModuleName);
                }
                else
				    foreach (Assembly currentAssembly in AppDomain.CurrentDomain.GetAssemblies())
					    if (currentAssembly.EntryPoint != null)  // Omit libraries
            	        {
		                    Uri uri = new Uri(currentAssembly.CodeBase.Replace("vshost.", ""));
		                    FAppFilePath = uri.LocalPath;
                            FModuleName = Path.GetFileNameWithoutExtension(FAppFilePath);
		                    break;
		            }
            }

		    return FAppFilePath;
		}
		#endregion

		#region Bits

		/// <summary>
		/// Returns the characters of a string in reverse order.
		/// </summary>
		public static string Reverse(string nValue)
		{
			char[] lChars = nValue.ToCharArray();
			Array.Reverse(lChars);
			return new string(lChars);
		}

		/// <summary>
		/// Returns the 32 bits of a value, least significant first.
		/// </summary>
		public static BitArray IntToBitArray(int nValue)
		{
			return IntToBitArray(nValue, 32);
		}

		/// <summary>
		/// Returns the lowest nLength bits of a value, least significant first.
		/// </summary>
		public static BitArray IntToBitArray(int nValue, int nLength)
		{
			BitArray lBits = new BitArray(nLength);
			// Positions past 32 stay false. Example: IntToBitArray(5, 4) gives true, false, true,
			// false.
			for (int i = 0; i < nLength && i < 32; i++)
				lBits[i] = ((nValue >> i) & 1) == 1;
			return lBits;
		}

		/// <summary>
		/// Returns the value of bits given least significant first.
		/// </summary>
		public static int BitArrayToInt(BitArray nBits)
		{
			int lValue = 0;
			// Bits past index 31 are ignored, and a set bit 31 makes the result negative.
			for (int i = 0; i < nBits.Length && i < 32; i++)
				if (nBits[i])
					lValue |= 1 << i;
			return lValue;
		}

		#endregion

		#region GetFileVersion

		public static Version GetFileVersion(string nFilename)
		{
		    var fileExtension = Path.GetExtension(nFilename);
            // A file ending in .apk, in any letter case, is read from its manifest. Other files
            // use the Win32 version resource, whose four parts become the Version.
            if (String.Equals(fileExtension, ".apk", StringComparison.OrdinalIgnoreCase))
            {
                return APKVersion.Retrieve(nFilename);
            }

            var myFileVersionInfo = FileVersionInfo.GetVersionInfo(nFilename);
            return new Version(myFileVersionInfo.FileMajorPart, myFileVersionInfo.FileMinorPart, myFileVersionInfo.FileBuildPart, myFileVersionInfo.FilePrivatePart);
		}

		#endregion

        #region GetWorkingDirectory

        public static String GetWorkingDirectory()
        {
            // This is the directory of the assembly containing this code, which can differ from
            // the directory returned by GetApplicationFilePath.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
        }

        #endregion
    }
}

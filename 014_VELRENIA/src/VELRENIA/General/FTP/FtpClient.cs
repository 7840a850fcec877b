/*
 * Wraps an FtpLib session in a client that keeps host, user, password and port, connects with
 * them, and offers upload, download, directory, rename, delete and listing calls. Connection state
 * lives in FtpLib, and Connected reads it from there. Operations wrapped in try/catch store the
 * exception message in FLastError and return false, "", -1 or DateTime.MinValue instead of
 * throwing, and LastError hands that message out once. FileExists, DirectoryExists, the listing
 * methods, SetBinaryMode and DisconnectServer have no catch, so their exceptions reach the caller.
 * Several methods get names out of raw FtpLib listing lines by splitting on spaces and taking the
 * last field.
 */
using VELRENIA.General.FTP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VELRENIA.General.FTP
{
    public class FtpClient
    {
        private FtpLib FFtpLib;
        private int FPort;
        private string FUsername, FPassword, FHostname;

        /// <summary>
        /// Holds the message of the most recent caught exception; "" means nothing has been
        /// recorded since LastError was last read.
        /// </summary>
        private string FLastError = "";

        /// <summary>
        /// Socket timeout in milliseconds, 10000 unless the second constructor sets it.
        /// </summary>
        private int FSocketTimeOut = 10000;

        public FtpClient()
        {
            FFtpLib = new FtpLib();
            // 21 is the standard FTP control port; Port or the four-argument OpenServerConnection
            // can change it.
            FPort = 21;
            FUsername = "";
            FPassword = "";
            FHostname = "";
        }

        /// <param name="nSocketTimeOut">Timeout przy łączeniu z ftp w milisekundach, default = 10000ms</param>
        public FtpClient(int nSocketTimeOut)
        {
            FSocketTimeOut = nSocketTimeOut;
            FFtpLib = new FtpLib();
            // Only this constructor passes a socket timeout on to FtpLib; the parameterless one
            // leaves FtpLib with its own setting.
            FFtpLib.SetSocketTimeOut(nSocketTimeOut);
            FPort = 21;
            FUsername = "";
            FPassword = "";
            FHostname = "";
        }

        public void SetBinaryMode(bool nBinary)
        {
            FFtpLib.SetBinaryMode(nBinary);
        }

        #region Getters/Setters
        public int Port
        {
            get => FPort;
            set => FPort = value;
        }
        public string ChangeDirectoryString
        {
            get => FFtpLib.ChangeDirectoryString;
            set => FFtpLib.ChangeDirectoryString = value;
        }
        public string ResponseString
        {
            get => FFtpLib.ResponseString;
        }
        #endregion

        /// <summary>
        /// Returns "" when FtpLib throws, so an empty result means the failure message is waiting
        /// in LastError.
        /// </summary>
        public string CurrentDirectory()
        {
            try
            {
                return FFtpLib.GetWorkingDirectory();
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return "";
            }
        }

        public void ChangeDirUp()
        {
            try
            {
                FFtpLib.ChangeDirUp();
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
            }
        }

        public void ChangeWorkingDirectory(string nNewWorkingDirectory)
        {
            try
            {
                FFtpLib.ChangeWorkingDirectory(nNewWorkingDirectory);
            }
            catch(Exception ex)
            {
                FLastError = ex.Message;
            }
        }

        public bool Connected => FFtpLib.IsConnected;

        public string Username
        {
            get => FUsername;
            set => FUsername = value;
        }

        public string Hostname
        {
            get => FHostname;
            set => FHostname = value;
        }

        public string Password
        {
            get => FPassword;
            set => FPassword = value;
        }

        /// <summary>
        /// Write-only: the value goes straight to FtpLib and is not kept here.
        /// </summary>
        public int TimeOut
        {
            set { FFtpLib.Timeout = value; }
        }

        /// <summary>
        /// Reading clears the stored message, so a second read with no new failure in between
        /// returns "".
        /// </summary>
        public string LastError
        {
            get
            {
                string FStr = FLastError;
                FLastError = "";
                return FStr;
            }
        }

        public string Messages
        {
            get
            {
                // Gives "" when FtpLib reports nothing pending instead of reading FtpLib.Messages.
                if (FFtpLib.MessagesAvailable)
                    return FFtpLib.Messages;
                return "";
            }
        }

        /// <summary>
        /// Passive mode
        /// </summary>
        public bool PassiveMode
        {
            get => FFtpLib.PassiveMode;
            set => FFtpLib.PassiveMode = value;
        }

        /// <summary>
        /// Starts from the current server directory and handles nHostDir one segment at a time,
        /// creating each missing directory and changing into it, so "a/b" leaves the session inside
        /// a/b below where it started. Segments created and entered before a failure stay that way,
        /// and the method then returns false.
        /// </summary>
        public bool ChangeHostDir(string nHostDir)
        {
            try
            {
                // Both '/' and '\\' separate segments; the empty pieces from leading, trailing or
                // doubled separators are skipped by the check below.
                foreach (string d in nHostDir.Split(new char[] { '/', '\\' }))
                {
                    if (d != "")
                    {
                        // The listing is fetched again for every segment because each ChangeDir
                        // has moved to a different directory.
                        System.Collections.ArrayList lul = FFtpLib.ListDirectories();
                        bool CreateDir = false;
                        foreach (object obj in lul)
                        {
                            // Splitting into at most nine non-empty fields keeps everything after
                            // the eighth field in the last element, so a name containing spaces
                            // stays whole.
                            string[] hostdirs = ((string)obj).Split(new char[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                            // Compared case-insensitively. CreateDir turns true when a matching
                            // entry exists, and if it stays false MakeDir runs before ChangeDir.
                            if (hostdirs[hostdirs.Length - 1].ToUpper() == d.ToUpper())
                            {
                                CreateDir = true;
                            }
                        }
                        if (!CreateDir)
                        {
                            this.FFtpLib.MakeDir(d);
                        }
                        this.FFtpLib.ChangeDir(d);
                    }
                }
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }
            return true;
        }

        public bool CreateHostDir(string nHostDir)
        {
            try
            {
                FFtpLib.MakeDir(nHostDir);
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each overload stores its arguments in the fields before connecting, so a later
        /// parameterless call reuses them; fields it does not take keep their earlier values, for
        /// example the port stays 21.
        /// </summary>
        public bool OpenServerConnection(string nHostname, string nUsername, string nPassword, int nPort)
        {
            FHostname = nHostname;
            FUsername = nUsername;
            FPassword = nPassword;
            FPort = nPort;

            return OpenServerConnection();
        }

        public bool OpenServerConnection(string nHostname, string nUsername, string nPassword)
        {
            FHostname = nHostname;
            FUsername = nUsername;
            FPassword = nPassword;

            return OpenServerConnection();
        }

        public bool OpenServerConnection(string nHostname, string nUsername)
        {
            FHostname = nHostname;
            FUsername = nUsername;

            return OpenServerConnection();
        }

        public bool OpenServerConnection()
        {
            // Returns false without contacting the server when host or user is null or empty; an
            // empty password is allowed.
            if (string.IsNullOrEmpty(FHostname) || string.IsNullOrEmpty(FUsername))
            {
                return false;
            }

            try
            {
                FFtpLib.Connect(FHostname, FPort, FUsername, FPassword);
                while (FFtpLib.IsConnected == false)
                {

                }
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }

            return true;
        }

        /// <param name="nUploadDurationPerKb">Czas wyrażony w milisekundach maksymalny czas na wysłanie 1Kb danych na ftp default = -1</param>
        public bool UploadFile(string nFilePath, string nFileName, int nUploadDurationPerKb)
        {
            return UploadFile(nFilePath, nFileName, false, nUploadDurationPerKb);
        }

        public bool UploadFile(string nFilePath, string nFileName)
        {
            return UploadFile(nFilePath, nFileName, false);
        }

        public bool UploadFile(string nFilePath, string nFileName, bool nResume)
        {
            return UploadFile(nFilePath, nFileName, nResume, -1);
        }

        /// <param name="nUploadDurationPerKb">Czas wyrażony w milisekundach, maksymalny czas na wysłanie 1Kb danych na ftp default = -1</param>
        public bool UploadFile(string nFilePath, string nFileName, bool nResume, int nUploadDurationPerKb)
        {
            try
            {
                // The local file length is read first; the loop below sends chunks until the
                // running total equals it exactly.
                System.IO.FileInfo f = new System.IO.FileInfo(nFilePath);
                long FLength = f.Length;
                long FTotalBytes = 0;
                FFtpLib.OpenUpload(nFilePath, nFileName, nResume);
                try
                {
                    double FTime;
                    DateTime FStartTime = DateTime.Now;
                    while (FTotalBytes != FLength)
                    {
                        FTotalBytes += FFtpLib.DoUpload();
                        // -1 turns the time limit off. Otherwise the allowed time grows with the
                        // data sent: after 2048 bytes at 500 ms per KB the budget is 2.0 × 500 =
                        // 1000 ms, and more than 1000 ms since the start aborts the upload.
                        if (nUploadDurationPerKb != -1)
                        {
                            FTime = ((FTotalBytes / 1024.0) * nUploadDurationPerKb);
                            // The exception passes through the finally, which closes the file, and
                            // is then caught below, recorded as "Upload timeout" and turned into
                            // false.
                            if ((DateTime.Now - FStartTime).TotalMilliseconds > FTime) throw new Exception("Upload timeout");
                        }
                    }
                }
                finally
                {
                    // Runs after success and failure alike, so whatever OpenUpload opened is
                    // closed.
                    FFtpLib.CloseFile();
                }
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }
            return true;
        }

        public bool DownloadFile(string nFilename, string nFilepath)
        {
            return DownloadFile(nFilename, nFilepath, false);
        }

        public bool DownloadFile(string nFilename, string nFilepath, bool nResume)
        {
            try
            {
                // The remote size is fetched first; it bounds the read loop and is also handed to
                // OpenDownload.
                long FFileSize = FFtpLib.GetFileSize(nFilename);
                long FTotalBytes = 0;
                FFtpLib.OpenDownload(nFilename, nFilepath, nResume, FFileSize);
                try
                {
                    // Ends once the received total reaches or passes the remote size; a size of 0
                    // skips the loop entirely.
                    while (FTotalBytes < FFileSize)
                    {
                        FTotalBytes += FFtpLib.DoDownload();
                    }
                }
                finally
                {
                    FFtpLib.CloseFile();
                }
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }

            return true;
        }

        public void DisconnectServer()
        {
            // Not wrapped in try, so a failure here reaches the caller and FLastError is left
            // unchanged.
            FFtpLib.Disconnect();
        }

        public bool RemoveFile(string nFilename)
        {
            try
            {
                FFtpLib.RemoveFile(nFilename);
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }

            return true;
        }

        public bool RenameFile(string nOldFileName, string nNewFileName)
        {
            try
            {
                FFtpLib.RenameFile(nOldFileName, nNewFileName);
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }

            return true;
        }

        public bool MoveFile(string nOldFileName, string nNewFileName)
        {
            try
            {
                FFtpLib.MoveFileServerSide(nOldFileName, nNewFileName);
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }
            return true;
        }

        public bool RemoveDir(string nDirectory)
        {
            try
            {
                FFtpLib.RemoveDir(nDirectory);
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same nine-field split as ChangeHostDir and compares case-insensitively, so
        /// "Report.TXT" matches an entry named report.txt.
        /// </summary>
        public bool FileExists(string nFilename)
        {
            foreach (object obj in FFtpLib.ListFiles())
            {
                string[] files = ((string)obj).Split(new char[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                if (files[files.Length - 1].ToLower() == nFilename.ToLower())
                    return true;
            }
            return false;
        }

        public bool DirectoryExists(string nDirectoryName)
        {
            foreach (object obj in FFtpLib.ListDirectories())
            {
                string[] dirs = ((string)obj).Split(new char[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                if (dirs[dirs.Length - 1].ToLower() == nDirectoryName.ToLower())
                    return true;
            }
            return false;
        }

        /// <param name="nFilename">Pełna ścieżka do pliku</param>
        public long GetFileSize(string nFilename)
        {
            // -1 signals failure and is distinct from the 0 of an empty file.
            try
            {
                return FFtpLib.GetFileSize(nFilename);
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return -1;
            }
        }

        /// <param name="nFilename">Pełna ścieżka do pliku</param>
        public DateTime GetFileDateTime(string nFilename)
        {
            // DateTime.MinValue signals failure.
            try
            {
                return FFtpLib.GetFileDate(nFilename);
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return DateTime.MinValue;
            }
        }

        /// <param name="nFilename">Pełna ścieżka do pliku</param>
        public string GetFileDateTimeTerminal(string nFilename)
        {
            try
            {
                return FFtpLib.GetFileDateTimeTerminal(nFilename);
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return "";
            }
        }

        /// <param name="nCommand">Komenda SITE ex. "MDTM 20180329124230 filename"</param>
        public bool SetFileDateTimeTerminal(string nCommand)
        {
            try
            {
                FFtpLib.SetFileDateTimeTerminal(nCommand);
                return true;
            }
            catch (Exception ex)
            {
                FLastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns path's directory list
        /// </summary>
        public string[] ListDirectories()
        {
            // Each name is the text after the last single space of its listing line.
            List<string> FStrings = new List<string>();
            foreach (object s in FFtpLib.ListDirectories())
            {
                string[] children = ((string)s).Split(' ');
                FStrings.Add(children[children.Length - 1]);
            }
            return FStrings.ToArray();
        }

        /// <summary>
        /// Returns path's file and directory list
        /// </summary>
        public string[] List()
        {
            // Same name extraction as ListDirectories, applied to FtpLib.List, which holds both
            // files and directories.
            List<string> FStrings = new List<string>();
            foreach (object s in FFtpLib.List())
            {
                string[] children = ((string)s).Split(' ');
                FStrings.Add(children[children.Length - 1]);
            }
            return FStrings.ToArray();
        }

        /// <summary>
        /// Returns path's file list
        /// </summary>
        public string[] ListFiles()
        {
            List<string> FStrings = new List<string>();
            foreach (object s in FFtpLib.ListFiles())
            {
                string[] children = ((string)s).Split(' ');
                FStrings.Add(children[children.Length - 1]);
            }
            return FStrings.ToArray();
        }

        public string[] ListFiles(string nSearchParams)
        {
            return ListFiles(nSearchParams, false, false);
        }

        /// <summary>
        /// Filters the files of the current directory by a pattern in which '*' is a wildcard,
        /// comparing case-sensitively. The name is extracted first according to the two flags, and
        /// the pattern then picks one of five tests.
        /// </summary>
        public string[] ListFiles(string nSearchParams, bool nUseQuotationMarkForFileName, bool nRetrieveOnlyFileNames)
        {
            string FSearch = "";
            bool FSearchSuccessful;
            List<string> FStrings = new List<string>();
            foreach (string s in FFtpLib.ListFiles(nUseQuotationMarkForFileName, nRetrieveOnlyFileNames))
            {
                FSearchSuccessful = false;
                string FFilename;
                // With quoted names the last character is dropped and the name is what follows the
                // last remaining quote: for a line ending in "a b.txt" the closing quote goes,
                // then the text after the opening quote gives a b.txt. With nRetrieveOnlyFileNames
                // the line already is the name; otherwise the last space-separated token is used.
                if(nUseQuotationMarkForFileName)
                {
                    FFilename = s.Substring(0, s.Length - 1);
                    FFilename = FFilename.Substring(FFilename.LastIndexOf('"') + 1);
                }
                else if (nRetrieveOnlyFileNames)
                {
                    FFilename = s;
                }
                else
                {
                    string[] children = s.Split(' ');
                    FFilename = children[children.Length - 1];
                }

                // Cases in order: "*log*" keeps names containing log, "*.txt" keeps names ending
                // in .txt, "rep*" keeps names starting with rep, "rep*.txt" needs both the prefix
                // rep and the suffix .txt, and a pattern with no '*' needs an exact match. A lone
                // "*" has length 1, so it reaches the second case with an empty suffix and keeps
                // every name.
                if (nSearchParams.Length > 1 && nSearchParams.StartsWith("*") && nSearchParams.EndsWith("*"))
                {
                    FSearch = nSearchParams.Substring(1, nSearchParams.Length - 2);
                    if (FFilename.IndexOf(FSearch) >= 0) { FSearchSuccessful = true; }
                }
                else if (nSearchParams.StartsWith("*"))
                {
                    FSearch = nSearchParams.Substring(1);
                    if (FFilename.EndsWith(FSearch)) { FSearchSuccessful = true; }
                }
                else if (nSearchParams.EndsWith("*"))
                {
                    FSearch = nSearchParams.Substring(0, nSearchParams.Length - 1);
                    if (FFilename.StartsWith(FSearch)) { FSearchSuccessful = true; }
                }
                else if (nSearchParams.IndexOf("*") > 0)
                {
                    string FFront = nSearchParams.Substring(0, nSearchParams.IndexOf("*"));
                    string FEnd = nSearchParams.Substring(nSearchParams.IndexOf("*") + 1);
                    if (FFilename.StartsWith(FFront) && FFilename.EndsWith(FEnd))
                    {
                        FSearchSuccessful = true;
                    }
                }
                else
                {
                    FSearch = nSearchParams;
                    if (FFilename == FSearch) { FSearchSuccessful = true; }
                }
                if (FSearchSuccessful)
                {
                    FStrings.Add(FFilename);
                }
            }

            return FStrings.ToArray();
        }

    }
}

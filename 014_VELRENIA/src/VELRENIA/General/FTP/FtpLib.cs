/*
 * A small FTP client (RFC 959) on a socket, as FtpClient drives it. The control connection is read reply by reply;
 * every reply line is kept in Messages until read, and the last one in ResponseString. A command whose reply is not
 * the expected kind throws an IOException with the reply. Listings, uploads and downloads open a data connection,
 * passive (PASV) by default or active (PORT) when PassiveMode is off. Transfers go block by block: Open*, then Do*
 * until the file is done (each call returns the bytes it moved, the first one counting a resumed part too), then
 * CloseFile.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace VELRENIA.General.FTP
{
    public class FtpLib
    {
        private const int BLOCK_SIZE = 8192;

        private Socket FControl;
        private StreamReader FReader;
        private Socket FData;
        private Socket FListener;
        private FileStream FFile;
        private long FResumed;
        private long FRemaining;
        private bool FLoggedIn;
        private bool FBinary = true;
        private int FConnectTimeout = 10000;
        private readonly StringBuilder FMessages = new StringBuilder();

        public FtpLib()
        {
            ChangeDirectoryString = "CWD";
            PassiveMode = true;
            Timeout = 30000;
            ResponseString = "";
        }

        /// <summary>
        /// The command used to change the working directory ("CWD" by default).
        /// </summary>
        public string ChangeDirectoryString { get; set; }

        /// <summary>
        /// The last reply line of the server.
        /// </summary>
        public string ResponseString { get; private set; }

        /// <summary>
        /// The send and receive time-out of the connections, in milliseconds.
        /// </summary>
        public int Timeout { get; set; }

        public bool PassiveMode { get; set; }

        public bool IsConnected
        {
            get { return FLoggedIn && FControl != null && FControl.Connected; }
        }

        public bool MessagesAvailable
        {
            get { return FMessages.Length > 0; }
        }

        /// <summary>
        /// The server's reply lines since the last read, one a line.
        /// </summary>
        public string Messages
        {
            get
            {
                string lMessages = FMessages.ToString();
                FMessages.Clear();
                return lMessages;
            }
        }

        /// <summary>
        /// Sets the connect time-out in milliseconds.
        /// </summary>
        public void SetSocketTimeOut(int nTimeOut)
        {
            FConnectTimeout = nTimeOut;
        }

        public void SetBinaryMode(bool nBinary)
        {
            FBinary = nBinary;
            if (IsConnected)
                Command(nBinary ? "TYPE I" : "TYPE A", 200);
        }

        public void Connect(string nHostname, int nPort, string nUsername, string nPassword)
        {
            Disconnect();
            FControl = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            FControl.Connect(nHostname, nPort, TimeSpan.FromMilliseconds(FConnectTimeout));
            FControl.ReceiveTimeout = Timeout;
            FControl.SendTimeout = Timeout;
            FReader = new StreamReader(new NetworkStream(FControl), Encoding.UTF8);
            Expect(ReadReply(), 220);
            int lReply = Command("USER " + nUsername, 230, 331);
            if (lReply == 331)
                Command("PASS " + nPassword, 230, 202);
            FLoggedIn = true;
            SetBinaryMode(FBinary);
        }

        public void Disconnect()
        {
            CloseData();
            if (FControl != null)
            {
                try
                {
                    if (FControl.Connected)
                        Command("QUIT", 221);
                }
                catch (Exception)
                {
                }
                FControl.Close();
            }
            FControl = null;
            FReader = null;
            FLoggedIn = false;
        }

        public string GetWorkingDirectory()
        {
            Command("PWD", 257);
            int lStart = ResponseString.IndexOf('"');
            int lEnd = ResponseString.LastIndexOf('"');
            return lEnd > lStart ? ResponseString.Substring(lStart + 1, lEnd - lStart - 1).Replace("\"\"", "\"") : "";
        }

        public void ChangeWorkingDirectory(string nDirectory)
        {
            Command(ChangeDirectoryString + " " + nDirectory, 250);
        }

        public void ChangeDir(string nDirectory)
        {
            ChangeWorkingDirectory(nDirectory);
        }

        public void ChangeDirUp()
        {
            Command("CDUP", 200, 250);
        }

        public void MakeDir(string nDirectory)
        {
            Command("MKD " + nDirectory, 257);
        }

        public void RemoveDir(string nDirectory)
        {
            Command("RMD " + nDirectory, 250);
        }

        public void RemoveFile(string nFilename)
        {
            Command("DELE " + nFilename, 250);
        }

        public void RenameFile(string nOldFilename, string nNewFilename)
        {
            Command("RNFR " + nOldFilename, 350);
            Command("RNTO " + nNewFilename, 250);
        }

        /// <summary>
        /// Moves a file on the server: a rename to a path in another folder.
        /// </summary>
        public void MoveFileServerSide(string nOldFilename, string nNewFilename)
        {
            RenameFile(nOldFilename, nNewFilename);
        }

        public long GetFileSize(string nFilename)
        {
            Command("SIZE " + nFilename, 213);
            return long.Parse(ResponseString.Substring(4).Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the modification time of a file as the server gives it (yyyyMMddHHmmss).
        /// </summary>
        public string GetFileDateTimeTerminal(string nFilename)
        {
            Command("MDTM " + nFilename, 213);
            return ResponseString.Substring(4).Trim();
        }

        /// <summary>
        /// Returns the modification time of a file (UTC, as the server gives it).
        /// </summary>
        public DateTime GetFileDate(string nFilename)
        {
            string lValue = GetFileDateTimeTerminal(nFilename);
            return DateTime.ParseExact(lValue.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sends a SITE command, for example "MDTM 20180329124230 filename".
        /// </summary>
        public void SetFileDateTimeTerminal(string nCommand)
        {
            Command("SITE " + nCommand, 200, 213, 250);
        }

        /// <summary>
        /// Returns the lines of the listing of the working directory.
        /// </summary>
        public ArrayList List()
        {
            ArrayList lLines = new ArrayList();
            foreach (string lLine in ReadListing("LIST"))
            {
                if (!lLine.StartsWith("total ", StringComparison.Ordinal))
                    lLines.Add(lLine);
            }
            return lLines;
        }

        public ArrayList ListDirectories()
        {
            ArrayList lLines = new ArrayList();
            foreach (string lLine in List())
            {
                if (lLine.StartsWith("d", StringComparison.Ordinal))
                    lLines.Add(lLine);
            }
            return lLines;
        }

        public ArrayList ListFiles()
        {
            ArrayList lLines = new ArrayList();
            foreach (string lLine in List())
            {
                if (!lLine.StartsWith("d", StringComparison.Ordinal))
                    lLines.Add(lLine);
            }
            return lLines;
        }

        /// <summary>
        /// Returns the files of the working directory: only their names (NLST), or their listing lines with the
        /// name, which may hold spaces, in double quotes at the end.
        /// </summary>
        public ArrayList ListFiles(bool nUseQuotationMarkForFileName, bool nRetrieveOnlyFileNames)
        {
            if (nRetrieveOnlyFileNames && !nUseQuotationMarkForFileName)
                return ReadListing("NLST");
            ArrayList lLines = ListFiles();
            if (nUseQuotationMarkForFileName)
            {
                for (int i = 0; i < lLines.Count; i++)
                {
                    // A Unix listing line has eight fields before the name.
                    string lLine = (string)lLines[i];
                    string[] lFields = lLine.Split(new char[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                    string lName = lFields[lFields.Length - 1];
                    lLines[i] = lLine.Substring(0, lLine.Length - lName.Length) + "\"" + lName + "\"";
                }
            }
            return lLines;
        }

        public void OpenUpload(string nLocalPath, string nRemoteName, bool nResume)
        {
            FFile = new FileStream(nLocalPath, FileMode.Open, FileAccess.Read);
            FResumed = 0;
            if (nResume)
            {
                try
                {
                    FResumed = Math.Min(GetFileSize(nRemoteName), FFile.Length);
                }
                catch (IOException)
                {
                }
                FFile.Seek(FResumed, SeekOrigin.Begin);
            }
            OpenData((FResumed > 0 ? "APPE " : "STOR ") + nRemoteName);
        }

        public long DoUpload()
        {
            byte[] lBuffer = new byte[BLOCK_SIZE];
            int lCount = FFile.Read(lBuffer, 0, lBuffer.Length);
            FData.Send(lBuffer, 0, lCount, SocketFlags.None);
            long lDone = lCount + FResumed;
            FResumed = 0;
            return lDone;
        }

        public void OpenDownload(string nRemoteName, string nLocalPath, bool nResume, long nFileSize)
        {
            FResumed = 0;
            if (nResume && File.Exists(nLocalPath))
            {
                FFile = new FileStream(nLocalPath, FileMode.Append, FileAccess.Write);
                FResumed = Math.Min(FFile.Length, nFileSize);
            }
            else
            {
                FFile = new FileStream(nLocalPath, FileMode.Create, FileAccess.Write);
            }
            FRemaining = nFileSize - FResumed;
            if (FResumed > 0)
                Command("REST " + FResumed.ToString(CultureInfo.InvariantCulture), 350);
            OpenData("RETR " + nRemoteName);
        }

        public long DoDownload()
        {
            byte[] lBuffer = new byte[BLOCK_SIZE];
            int lCount = FRemaining > 0 ? FData.Receive(lBuffer) : 0;
            if (lCount == 0 && FRemaining > 0)
                throw new IOException("The download ended " + FRemaining + " bytes early.");
            FFile.Write(lBuffer, 0, lCount);
            FRemaining -= lCount;
            long lDone = lCount + FResumed;
            FResumed = 0;
            return lDone;
        }

        /// <summary>
        /// Ends a transfer: closes the local file and the data connection and reads the server's closing reply.
        /// </summary>
        public void CloseFile()
        {
            if (FFile != null)
                FFile.Dispose();
            FFile = null;
            CloseData();
            Expect(ReadReply(), 226, 250);
        }

        private ArrayList ReadListing(string nCommand)
        {
            OpenData(nCommand);
            ArrayList lLines = new ArrayList();
            using (StreamReader lReader = new StreamReader(new NetworkStream(FData), Encoding.UTF8))
            {
                string lLine;
                while ((lLine = lReader.ReadLine()) != null)
                {
                    if (lLine.Length > 0)
                        lLines.Add(lLine);
                }
            }
            CloseData();
            Expect(ReadReply(), 226, 250);
            return lLines;
        }

        /// <summary>
        /// Sends a command that transfers data and opens its data connection.
        /// </summary>
        private void OpenData(string nCommand)
        {
            if (PassiveMode)
            {
                Command("PASV", 227);
                int lStart = ResponseString.IndexOf('(');
                int lEnd = ResponseString.IndexOf(')', lStart + 1);
                string[] lParts = ResponseString.Substring(lStart + 1, lEnd - lStart - 1).Split(',');
                string lHost = string.Join(".", lParts, 0, 4);
                int lPort = int.Parse(lParts[4], CultureInfo.InvariantCulture) * 256 + int.Parse(lParts[5], CultureInfo.InvariantCulture);
                FData = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                FData.Connect(lHost, lPort, TimeSpan.FromMilliseconds(FConnectTimeout));
                Command(nCommand, 125, 150);
            }
            else
            {
                IPAddress lAddress = ((IPEndPoint)FControl.LocalEndPoint).Address;
                FListener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                FListener.Bind(new IPEndPoint(lAddress, 0));
                FListener.Listen(1);
                int lPort = ((IPEndPoint)FListener.LocalEndPoint).Port;
                Command("PORT " + lAddress.ToString().Replace('.', ',') + "," + (lPort / 256) + "," + (lPort % 256), 200);
                Command(nCommand, 125, 150);
                if (!FListener.Poll(Timeout * 1000, SelectMode.SelectRead))
                    throw new IOException("The server did not open the data connection.");
                FData = FListener.Accept();
            }
            FData.ReceiveTimeout = Timeout;
            FData.SendTimeout = Timeout;
        }

        private void CloseData()
        {
            if (FData != null)
                FData.Close();
            if (FListener != null)
                FListener.Close();
            FData = null;
            FListener = null;
        }

        /// <summary>
        /// Sends a command and returns the reply code, which must be one of the expected codes.
        /// </summary>
        private int Command(string nCommand, params int[] nExpected)
        {
            if (FControl == null)
                throw new IOException("Not connected.");
            byte[] lBytes = Encoding.UTF8.GetBytes(nCommand + "\r\n");
            FControl.Send(lBytes);
            return Expect(ReadReply(), nExpected);
        }

        private int Expect(int nReply, params int[] nExpected)
        {
            if (Array.IndexOf(nExpected, nReply) < 0)
                throw new IOException(ResponseString);
            return nReply;
        }

        /// <summary>
        /// Reads one reply, with all its lines, and returns its code.
        /// </summary>
        private int ReadReply()
        {
            string lLine = FReader.ReadLine();
            if (lLine == null || lLine.Length < 3)
                throw new IOException("The server closed the connection.");
            FMessages.AppendLine(lLine);
            string lCode = lLine.Substring(0, 3);
            if (lLine.Length > 3 && lLine[3] == '-')
            {
                do
                {
                    lLine = FReader.ReadLine();
                    if (lLine == null)
                        throw new IOException("The server closed the connection.");
                    FMessages.AppendLine(lLine);
                }
                while (!(lLine.Length > 3 && lLine.StartsWith(lCode, StringComparison.Ordinal) && lLine[3] == ' '));
            }
            ResponseString = lLine;
            return int.Parse(lCode, CultureInfo.InvariantCulture);
        }
    }
}

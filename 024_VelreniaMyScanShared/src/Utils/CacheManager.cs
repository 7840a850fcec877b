/*
 * Writes cache files as raw bytes or text into a CacheManagerFS subfolder of a folder the caller
 * chooses. It also reports whether a named file is cached, deletes the whole folder, and downloads
 * bytes with CustomWebClient. Init must run first, because it sets the static folder and log
 * service that both the static methods and the lazily built Instance read, and the constructor
 * throws if either is missing. Only the Add overloads go through Instance.
 */
using System;
using System.IO;
using Velrenia.MyScan.Shared.Services;
using MvvmCross;

namespace Velrenia.MyScan.Shared.Utils
{
    public class CacheManager
    {
        #region Constants

        private const string CacheManagerFolder = "CacheManagerFS";
        private const string Tag = "CacheManager";

        #endregion

        #region Class

        /// <summary>
        /// PublicationOnly does not cache a constructor exception. Reading Instance before Init
        /// throws, but a later read after Init can still succeed.
        /// </summary>
        private static readonly Lazy<CacheManager> Lazy = new Lazy<CacheManager>(() => new CacheManager(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        public static CacheManager Instance => Lazy.Value;

        #endregion

        #region Variables

        private static string _baseDirectory;
        private static ILogService _logService;

        #endregion

        #region Constructor

        private CacheManager()
        {
            if (string.IsNullOrWhiteSpace(_baseDirectory))
                throw new ArgumentException("You must set a Cache Folder by calling CacheManager.Init!");

            if(_logService == null)
                throw new ArgumentException("You must set a Log Service by calling CacheManager.Init!");

            CreateDirectoryIfNotExists();
        }

        #endregion

        #region Methods

        public static void Init(string cacheFolderPath, ILogService logService)
        {
            ParameterCheck.CheckStringNotEmpty(cacheFolderPath, "cacheFolderPath");
            ParameterCheck.CheckNotNull(logService, "logService");

            // For example, Init(cacheDir, log) sets the base directory to cacheDir/CacheManagerFS.
            // The folder itself is created by the constructor or by Add.
            _baseDirectory = Path.Combine(cacheFolderPath, CacheManagerFolder);
            _logService = logService;

            Log($"CacheManager was initialized with the following folder path: {cacheFolderPath}");
        }

        /// <summary>
        /// Returns true and the full path only when a file with that name exists directly under the
        /// base directory; otherwise the out path is empty. It needs Init first, because
        /// Path.Combine throws on a null base directory.
        /// </summary>
        public static Boolean IsCached(string filename, out string cachedFilePath)
        {
            ParameterCheck.CheckStringNotEmpty(filename, "filename");

            var filePath = Path.Combine(_baseDirectory, filename);

            if (File.Exists(filePath))
            {
                cachedFilePath = filePath;
                return true;
            }

            cachedFilePath = string.Empty;
            return false;
        }

        public String Add(string filename, byte[] data)
        {
            ParameterCheck.CheckStringNotEmpty(filename, "filename");
            ParameterCheck.CheckNotNull(data, "data");

            // The folder is rechecked on every call because Clear deletes it while the singleton
            // stays alive. An existing file with the same name is overwritten.
            CreateDirectoryIfNotExists();

            var filePath = Path.Combine(_baseDirectory, filename);
            File.WriteAllBytes(filePath, data);

            Log($"CacheManager cached the following file: {filePath}");

            return filePath;
        }

        public String Add(string filename, string data)
        {
            ParameterCheck.CheckStringNotEmpty(filename, "filename");
            ParameterCheck.CheckNotNull(data, "data");

            CreateDirectoryIfNotExists();

            var filePath = Path.Combine(_baseDirectory, filename);
            File.WriteAllText(filePath, data);

            Log($"CacheManager cached the following file: {filePath}");

            return filePath;
        }

        public static void Clear()
        {
            // Before Init the base directory is null, so Directory.Exists returns false and
            // nothing is deleted.
            if (!Directory.Exists(_baseDirectory)) 
                return;
            
            Directory.Delete(_baseDirectory, true);

            Log($"CacheManager deleted the entire cache directory found at: {_baseDirectory}");
        }

        public static string GetFilenameFromPath(string path)
        {
            ParameterCheck.CheckStringNotEmpty(path, "path");

            // Uri needs an absolute path or URI and throws UriFormatException otherwise. For a URI
            // whose path ends in /img/logo.png, the result is logo.png.
            var uri = new Uri(path);
            return Path.GetFileName(uri.LocalPath);
        }

        public static byte[] DownloadBytes(string url)
        {
            ParameterCheck.CheckStringNotEmpty(url, "url");

            byte[] response;

            using (var webClient = new CustomWebClient())
            {
                response = webClient.DownloadData(url);

                // Only a non-empty download is logged, but an empty or null result is still
                // returned. Network failures and the timeout come out of DownloadData as a
                // WebException.
                if (response != null && response.Length > 0)
                {
                    Log($"CacheManager downloaded data found at: {url}");
                    return response;
                }
            }

            return response;
        }

        private static void CreateDirectoryIfNotExists()
        {
            if (!Directory.Exists(_baseDirectory))
                Directory.CreateDirectory(_baseDirectory);
        }        
        
        private static void Log(string logMessage)
        {
            // Any failure in the log writer is caught and replaced by a console line, so a logging
            // problem does not interrupt a cache operation.
            try
            {
                _logService.LogWriter(Tag, logMessage);
            }
            catch
            {
                Console.WriteLine("LogService was not yet initialized!");
            }

        }

        #endregion

    }
}

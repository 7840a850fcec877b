/*
 * Keeps scratch files in a TEMP folder under a chosen base path, working through path, directory
 * and file wrappers instead of static IO calls. BasePath must be set before the other members are
 * used, because setting it creates the folder and they all work from it.
 */
using System;

namespace VELRENIA.General.IO
{
    public class TempFileManager : ITempFileManager
    {
        private string basePath;
        private IPathWrapper Path;
        private IDirectoryWrapper Directory;
        private IFileWrapper File;

        public TempFileManager(IPathWrapper path, IDirectoryWrapper directory, IFileWrapper file)
        {
            VerifyArguments(path, directory, file);

            Path = path;
            Directory = directory;
            File = file;
        }

        public string BasePath
        {
            get { return this.basePath; }
            set
            {
                // Null is rejected before Initialize can run on it.
                if (value == null)
                    throw new ArgumentNullException("BasePath");

                this.basePath = value;
                Initialize();
            }
        }

        private void VerifyArguments(IPathWrapper path, IDirectoryWrapper directory, IFileWrapper file)
        {
            if (path == null)
                throw new ArgumentNullException("path");
            if (directory == null)
                throw new ArgumentNullException("directory");
            if (file == null)
                throw new ArgumentNullException("file");
        }

        private void Initialize()
        {
            // TEMP is appended unless the last segment of the base path, upper-cased, equals TEMP;
            // the resulting folder is then created if it is missing.
            if (!System.IO.Path.GetFileName(this.basePath).ToUpper().Equals("TEMP"))
                this.basePath = Path.Combine(this.basePath, "TEMP");

            if (!Directory.Exists(this.basePath))
                Directory.CreateDirectory(this.basePath);
        }

        public string GetTempPath()
        {
            return this.basePath;
        }

        public string GetTempFileName()
        {
            // The name is the base path joined with a new GUID plus ".tmp", e.g.
            // <base>\TEMP\<guid>.tmp. The file is created empty and its handle disposed at once,
            // so callers can open it themselves.
            string path = string.Format("{0}.tmp", Path.Combine(this.basePath, Guid.NewGuid().ToString()));
            File.Create(path).Dispose();
            return path;
        }

        public void EmptyDirectory()
        {
            Directory.EmptyDirectory(this.basePath);
        }

        public void DeleteTempFile(string path)
        {
            File.Delete(path);
        }
    }
}

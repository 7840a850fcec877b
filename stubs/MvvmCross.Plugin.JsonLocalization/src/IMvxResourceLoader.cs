/*
 * Stand-in for MvvmCross.Plugin.ResourceLoader's IMvxResourceLoader: reads the app's bundled text
 * files by path (on Android, its assets). The platform registers its loader in the IoC container;
 * MvxFolderResourceLoader reads the files from a folder instead.
 */
using System.IO;

namespace MvvmCross.Plugin.ResourceLoader
{
    public interface IMvxResourceLoader
    {
        bool ResourceExists(string resourcePath);

        string GetTextResource(string resourcePath);
    }

    public class MvxFolderResourceLoader : IMvxResourceLoader
    {
        private readonly string _rootFolder;

        public MvxFolderResourceLoader(string rootFolder)
        {
            _rootFolder = rootFolder;
        }

        public bool ResourceExists(string resourcePath) => File.Exists(Path.Combine(_rootFolder, resourcePath));

        public string GetTextResource(string resourcePath) => File.ReadAllText(Path.Combine(_rootFolder, resourcePath));
    }
}

/*
 * Stand-in for the ResourceLoader plugin's Android loader: the app's bundled text files are its assets.
 */
using System.IO;
using MvvmCross.Plugin.ResourceLoader;

namespace MvvmCross.Platforms.Android.Core
{
    public class MvxAndroidResourceLoader : IMvxResourceLoader
    {
        public bool ResourceExists(string resourcePath)
        {
            try
            {
                using (global::Android.App.Application.Context.Assets.Open(resourcePath))
                {
                    return true;
                }
            }
            catch (FileNotFoundException)
            {
                return false;
            }
        }

        public string GetTextResource(string resourcePath)
        {
            using (var reader = new StreamReader(global::Android.App.Application.Context.Assets.Open(resourcePath)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}

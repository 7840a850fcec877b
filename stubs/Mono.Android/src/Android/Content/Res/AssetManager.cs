/*
 * Stand-in for Mono.Android's Android.Content.Res.AssetManager: the app's asset files (its parts' Assets/
 * folders), read from the resource table.
 */
using System.IO;
using Android.Runtime;

namespace Android.Content.Res
{
    [Register("android/content/res/AssetManager", DoNotGenerateAcw = true)]
    public sealed class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName)
        {
            return ResourceTable.OpenAsset(fileName) ?? throw new FileNotFoundException(fileName);
        }
    }
}

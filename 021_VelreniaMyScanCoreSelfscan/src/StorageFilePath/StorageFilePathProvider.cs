/*
 * Returns a file's path in the sdcard0 folder if that folder exists, otherwise in the
 * emulated-storage folder without checking it.
 */
using System.IO;

namespace Velrenia.MyScan.Core.Selfscan.StorageFilePath
{
	public class StorageFilePathProvider : IStorageFilePathProvider
	{
		private const string AlternativeFilePath = "/storage/emulated/0/velrenia";
		private const string FilePath = "/storage/sdcard0/velrenia";
		
		public string GetPath(string fileName)
		{
			var path = FilePath;
			if (!Directory.Exists(path))
			{
				path = AlternativeFilePath;
			}
			return path + "/" + fileName;
		}
	}
}

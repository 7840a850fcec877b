/*
 * Builds a media file path from a configured setting and logs the result.
 */
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Selfscan
{
	internal static class FilePathFormatter
	{
		public static string ConcatenateOrReplace(string settingMediaUriPath, string retrievedData)
		{
			var result = settingMediaUriPath;
			// Example: "media/%FILENAME%.jpg" with "42" gives "media/42.jpg", while "media" with
			// "42" gives "media/42".
			if (result.Contains("%FILENAME%"))
			{
				result = result.Replace("%FILENAME%", retrievedData);
			}
			else
			{
				result = result + "/" + retrievedData;
			}
			LogService.Instance.Info("Media file path formatter result: " + result);
			return result;
		}
	}
}

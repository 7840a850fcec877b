/*
 * Reads the version of an Android package by scanning its zip entries for AndroidManifest.xml,
 * passing that entry's bytes to AndroidDecompress.decompressXML and reading attributes from the
 * first node of the returned XML text. The archive is opened twice: a ZipInputStream enumerates
 * the entries, and a VelreniaZipFile over a second FileStream supplies each entry's content. If no
 * manifest entry is found, or the XML text yields no node, the result is 0.0.0.0.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using VELRENIA.General.VelreniaSharpZipLib.Zip;

namespace VELRENIA.General
{
    public class APKVersion
    {
        public static Version Retrieve(string apkPath)
        {
            using (var apkStream = new ZipInputStream(File.OpenRead(apkPath)))
            {
                using (var fileStream = new FileStream(apkPath, FileMode.Open, FileAccess.Read))
                {
					using (var zipFile = new VelreniaZipFile(fileStream))
                    {
						ZipEntry entry;
						while ((entry = apkStream.GetNextEntry()) != null)
                        {
						    if (entry.Name == "AndroidManifest.xml")
                            {
                                var buffer = new byte[51200];
								// The whole entry is copied into a MemoryStream, and the array
								// from ToArray replaces the 51200-byte buffer, so the buffer's
								// size matches the entry and is not capped at 51200.
								using (var inputStream = zipFile.GetInputStream(entry))
                                {
                                    var memoryStream = new MemoryStream(buffer.Length);
                                    inputStream.CopyTo(memoryStream);
                                    buffer = memoryStream.ToArray();
                                    var bytesRead = buffer.Length;
                                    using (var binaryReader = new BinaryReader(inputStream))
                                    {
                                        var manifestBytes = new byte[bytesRead];
                                        Array.Copy(buffer, manifestBytes, bytesRead);
                                        var androidDecompress = new AndroidDecompress();
                                        string s = androidDecompress.decompressXML(buffer);
                                        using (var reader = new XmlTextReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(s))))
                                        {
	                                        if (reader.Read())
	                                        {
		                                        string[] vernumbers = {"0", "0", "0", "0"};
		                                        // Only the first three dot-separated parts of
		                                        // versionName are used, and versionCode becomes the
		                                        // fourth part; parts missing from versionName stay
		                                        // "0". Example: versionName "2.5" with versionCode
		                                        // "17" gives 2.5.0.17.
		                                        string[] rawVersion = reader.GetAttribute("versionName").Split(new[] {'.'});
		                                        for (int i = 0; i < rawVersion.Count(); i++) { vernumbers[i] = rawVersion[i]; }
		                                        var info = new Version(string.Format("{0}.{1}.{2}.{3}", vernumbers[0], vernumbers[1], vernumbers[2],
		                                                                             reader.GetAttribute("versionCode")));
		                                        return info;
	                                        }
                                        }
                                    }
                                }
						    }
						}
					}
				}
			}
            return new Version(0,0,0,0);
        }
	}
}

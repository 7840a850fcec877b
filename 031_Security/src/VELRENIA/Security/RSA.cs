/*
 * Decrypts Base64 text with RSA, using a private key stored as XML-serialised RSAParameters that
 * is read from ResourceStrings when the type initialises. DecryptText returns its input unchanged
 * if anything fails.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
namespace VELRENIA.Security
{
	public class RSA
	{
		private static readonly string PrivateKeyXml = ResourceStrings.GetString(-1732897293);

		private static RSAParameters ReadParameters(string keyXml)
		{
			StringReader textReader = new StringReader(keyXml);
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(RSAParameters));
			return (RSAParameters)xmlSerializer.Deserialize(textReader);
		}

		public static string DecryptText(string text)
		{
			string result;
			try
			{
				byte[] array = RSA.Decrypt(Convert.FromBase64String(text));
				result = Encoding.UTF8.GetString(array, 0, array.Length);
			}
			catch
			{
				// Any exception, such as invalid Base64 or a failed RSA decrypt, returns the
				// original text.
				result = text;
			}
			return result;
		}

		private static byte[] Decrypt(byte[] dataToDecrypt)
		{
			if (dataToDecrypt == null || dataToDecrypt.Length == 0)
			{
				throw new ArgumentException(ResourceStrings.GetString(-1732898357), ResourceStrings.GetString(-1732898497));
			}
			// Sizes must lie between 384 and 16384 bits and be multiples of 8.
			if (!RSA.ValidateKeySize(1024))
			{
				throw new ArgumentException(ResourceStrings.GetString(-1732898508), ResourceStrings.GetString(-1732898544));
			}
			byte[] result;
			// Importing the stored parameters sets the key the provider uses; false selects PKCS#1
			// v1.5 padding rather than OAEP.
			using (RSACryptoServiceProvider rSACryptoServiceProvider = new RSACryptoServiceProvider(1024))
			{
				rSACryptoServiceProvider.ImportParameters(RSA.ReadParameters(RSA.PrivateKeyXml));
				result = rSACryptoServiceProvider.Decrypt(dataToDecrypt, false);
			}
			return result;
		}

		private static int DecryptAdditionIndex(int alignSize)
		{
			return (alignSize - 384) / 8 + 37;
		}

		private static bool ValidateKeySize(int n)
		{
			return n >= 384 && n <= 16384 && (n & 7) == 0;
		}
	}
}

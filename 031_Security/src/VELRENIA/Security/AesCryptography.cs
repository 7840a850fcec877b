/*
 * Encrypts and decrypts UTF-8 text with Rijndael, using a Base64 key XORed byte-wise with a fixed
 * 32-byte mask and a Base64 IV. Ciphertext travels as text, each byte written as decimal digits
 * after a prefix from ResourceStrings when it is under 10 or under 100; decryption reads it back
 * three characters per byte. The constructor builds the encryptor and decryptor once, and Dispose
 * frees them.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
namespace VELRENIA.Security
{
	public class AesCryptography : IDisposable
	{
		// Replace with the 32-byte key mask in use.
		private static readonly byte[] KeyMask = new byte[32];

		private readonly ICryptoTransform encryptor;

		private readonly ICryptoTransform decryptor;

		private readonly UTF8Encoding encoding;

		public AesCryptography(string plainKey, string plainIVector)
		{
			// The decoded key must match the mask's 32 bytes, or GetEncryptionKey throws
			// ArgumentException.
			byte[] rgbKey = Convert.FromBase64String(plainKey);
			byte[] rgbIV = Convert.FromBase64String(plainIVector);
			using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
			{
				rgbKey = AesCryptography.GetEncryptionKey(rgbKey, AesCryptography.KeyMask);
				this.encryptor = rijndaelManaged.CreateEncryptor(rgbKey, rgbIV);
				this.decryptor = rijndaelManaged.CreateDecryptor(rgbKey, rgbIV);
				this.encoding = new UTF8Encoding();
			}
		}

		/// <summary>
		/// Returns a random key from a new RijndaelManaged in Base64, in the form the constructor
		/// expects.
		/// </summary>
		public static string GenerateEncryptionKey()
		{
			using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
			{
				rijndaelManaged.GenerateKey();
				return Convert.ToBase64String(rijndaelManaged.Key);
			}
		}

		public static string GenerateEncryptionVector()
		{
			using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
			{
				rijndaelManaged.GenerateIV();
				return Convert.ToBase64String(rijndaelManaged.IV);
			}
		}

		public string EncryptToString(string textValue)
		{
			return this.VerifyEdited(this.EncryptToBytes(textValue));
		}

		public string DecryptString(string encryptedString)
		{
			// Parses the digit text to bytes, then decrypts through the byte[] overload of
			// EncryptToString.
			return this.EncryptToString(this.VerifyEdited(encryptedString));
		}

		private byte[] VerifyEdited(string encryptedStr)
		{
			int length = encryptedStr.Length;
			byte[] array;
			if (length == 0)
			{
				array = new byte[0];
			}
			else
			{
				// Each byte takes three characters, so 9 characters give 3 bytes; a length that is
				// not a multiple of 3 makes Substring throw on the last chunk.
				int num = length / 3;
				array = new byte[num];
				int num2 = 0;
				int num3 = 0;
				while (num2 < length)
				{
					// byte.Parse throws on a chunk that is not digits or exceeds 255.
					byte b = byte.Parse(encryptedStr.Substring(num2, 3));
					array[num3++] = b;
					num2 += 3;
				}
			}
			return array;
		}

		private string VerifyEdited(byte[] encryptedStr)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// GetUpperBound(0) is Length - 1, so an empty array skips the loop and yields an empty
			// string.
			int upperBound = encryptedStr.GetUpperBound(0);
			for (int i = 0; i <= upperBound; i++)
			{
				byte b = encryptedStr[i];
				if (b < 10)
				{
					stringBuilder.Append(ResourceStrings.GetString(-1732897345) + b.ToString());
				}
				else if (b < 100)
				{
					stringBuilder.Append(ResourceStrings.GetString(-1732897354) + b.ToString());
				}
				else
				{
					stringBuilder.Append(b.ToString());
				}
			}
			return stringBuilder.ToString();
		}

		private byte[] EncryptToBytes(string textValue)
		{
			byte[] bytes = this.encoding.GetBytes(textValue);
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, this.encryptor, CryptoStreamMode.Write))
				{
					cryptoStream.Write(bytes, 0, bytes.Length);
					// FlushFinalBlock writes the padded final block before the stream is read
					// back.
					cryptoStream.FlushFinalBlock();
					memoryStream.Position = 0L;
					byte[] array = new byte[memoryStream.Length];
					memoryStream.Read(array, 0, array.Length);
					cryptoStream.Close();
					memoryStream.Close();
					result = array;
				}
			}
			return result;
		}

		private string EncryptToString(byte[] encryptedValue)
		{
			// When HasItems reports no bytes, returns an empty string instead of decrypting.
			if (!ArrayExtensions.HasItems<byte>(encryptedValue))
			{
				return string.Empty;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, this.decryptor, CryptoStreamMode.Write))
				{
					cryptoStream.Write(encryptedValue, 0, encryptedValue.Length);
					cryptoStream.FlushFinalBlock();
					memoryStream.Position = 0L;
					byte[] array = new byte[memoryStream.Length];
					memoryStream.Read(array, 0, array.Length);
					memoryStream.Close();
					return this.encoding.GetString(array, 0, array.Length);
				}
			}
		}

		/// <summary>
		/// XORs each key byte with the mask byte at the same index, e.g. 0x5A ^ 0x0F = 0x55.
		/// </summary>
		private static byte[] GetEncryptionKey(byte[] cryptoKey, byte[] iVector)
		{
			if (cryptoKey.Length != iVector.Length)
			{
				throw new ArgumentException(ResourceStrings.GetString(-1732897362));
			}
			byte[] array = new byte[cryptoKey.Length];
			for (int i = 0; i < cryptoKey.Length; i++)
			{
				array[i] = (byte)((int)cryptoKey[i] ^ (int)iVector[i]);
			}
			return array;
		}

		public void Dispose()
		{
			this.encryptor.Dispose();
			this.decryptor.Dispose();
		}
	}
}

using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace   VELRENIA.General 
{
	/// <summary>The Crypt class is used for any encryption and decryption methods.</summary>
	public static class Crypt 
	{
        #region "TripleDES"

        private static byte[] KeyArray = new byte[] 
                                        {
                                            0x01, 
                                            0x02, 
                                            0x03, 
                                            0x04, 
                                            0x05, 
                                            0x06, 
                                            0x07, 
                                            0x08, 
                                            0x09, 
                                            0x0A, 
                                            0x0B, 
                                            0x0C, 
                                            0x0D, 
                                            0x0E, 
                                            0x0F, 
                                            0x10
                                        };

        /// <summary>Returns an encrypted string using TripleDES</summary>
        /// <param name="toEncrypt">String to encrypt</param>
		/// <returns>Returns an encrypted string using TripleDES</returns>
		public static string Encrypt(string toEncrypt)
		{
			return Encrypt(toEncrypt, null);
		}

        /// <summary>Returns an encrypted string using TripleDES</summary>
        /// <param name="toEncrypt">String to encrypt</param>
		/// <param name="password">Password</param>
		/// <returns>Returns an encrypted string using TripleDES</returns>
		public static string Encrypt(string toEncrypt, byte[] password)
		{
			byte[] key = password ?? KeyArray;

			byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);

			var tdes = new TripleDESCryptoServiceProvider {Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7};

		    ICryptoTransform cTransform = tdes.CreateEncryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			tdes.Clear();

			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}

		/// <summary>Returns an encrypted string using Base64</summary>
        /// <param name="toEncrypt">String to encrypt</param>
		/// <returns>Returns an encrypted string using Base64</returns>
		public static string EncryptBase64(string toEncrypt)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(toEncrypt));
		}

        /// <summary>Returns an decrypted string using TripleDES</summary>
        /// <param name="cipherString">String to decrypt</param>
		/// <returns>Returns an decrypted string using TripleDES</returns>
		public static string Decrypt(string cipherString)
		{
			return Decrypt(cipherString, null);
		}

        /// <summary>Returns an decrypted string using TripleDES</summary>
        /// <param name="cipherString">String to decrypt</param>
		/// <param name="password">Password</param>
		/// <returns>Returns an decrypted string using TripleDES</returns>
		public static string Decrypt(string cipherString, byte[] password)
		{
			byte[] key = password ?? KeyArray;

			byte[] toEncryptArray = Convert.FromBase64String(cipherString);

			var tdes = new TripleDESCryptoServiceProvider {Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7};

		    ICryptoTransform cTransform = tdes.CreateDecryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, 
				toEncryptArray.Length);
			tdes.Clear();

			return Encoding.UTF8.GetString(resultArray);
		}

        /// <summary>Returns an decrypted string using Base64</summary>
        /// <param name="cipherString">String to decrypt</param>
		/// <returns>Returns an decrypted string using Base64</returns>
		public static string DecryptBase64(string cipherString)
        {
            byte[] resultArray = null;
            string outstring = string.Empty;
            try
            {
                resultArray = Convert.FromBase64String(cipherString);
            	outstring = Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception)
            {
                outstring = cipherString;
            }
            return outstring;
		}

        /// <summary>Returns an MD5 hash as a Base64 String</summary>
        /// <param name="input">Input to hash</param>
		/// <returns>Returns an MD5 hash as a Base64 String</returns>
		public static string CalculateMD5Hash(string input)
		{
            var md5 = MD5.Create();
			byte[] inputBytes = Encoding.UTF8.GetBytes(input);
			byte[] hash = md5.ComputeHash(inputBytes);
			return Convert.ToBase64String(hash);
		}

        #endregion

        #region "Rijndael"

        private static byte[] RijndaelKey = new byte[] 
                                        {
                                            0x01,
                                            0x02,
                                            0x03,
                                            0x04,
                                            0x05,
                                            0x06,
                                            0x07,
                                            0x08,
                                            0x09,
                                            0x0A,
                                            0x0B,
                                            0x0C,
                                            0x0D,
                                            0x0E,
                                            0x0F,
                                            0x10,
                                            0x11,
                                            0x12,
                                            0x13,
                                            0x14,
                                            0x15,
                                            0x16,
                                            0x17,
                                            0x18,
                                            0x19,
                                            0x1A,
                                            0x1B,
                                            0x1C,
                                            0x1D,
                                            0x1E,
                                            0x1F,
                                            0x20,
                                        };

        private static byte[] RijndaelInitializationVector = new byte[] 
                                        {
                                            0x01,
                                            0x02,
                                            0x03,
                                            0x04,
                                            0x05,
                                            0x06,
                                            0x07,
                                            0x08,
                                            0x09,
                                            0x0A,
                                            0x0B,
                                            0x0C,
                                            0x0D,
                                            0x0E,
                                            0x0F,
                                            0x10
                                        };

        /// <summary>Returns an encrypted string using Rijndael</summary>
        /// <param name="toEncrypt">String to encrypt</param>
		/// <returns>Returns an encrypted string using Rijndael</returns>
		public static string EncryptRijndael(String toEncrypt)
        {
            if (toEncrypt == null || toEncrypt.Length <= 0)
            throw new ArgumentNullException("toEncrypt");

            byte[] encrypted;
            using  (var rijAlg = Rijndael.Create())
            {
                rijAlg.Key = RijndaelKey;
                rijAlg.IV = RijndaelInitializationVector;
                ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for encryption. 
                using (var msEncrypt = new MemoryStream()) 
                { 
                    using (var csEncrypt = new CryptoStream(msEncrypt, 
                                                            encryptor,
                                                            CryptoStreamMode.Write)) 
                    { 
                        using (var swEncrypt = new StreamWriter(csEncrypt)) 
                        { 
                            //Write all data to the stream.
                            swEncrypt.Write(toEncrypt);
                        }
                        encrypted = msEncrypt.ToArray(); 
                    }
                }
            }
            
            // Return the encrypted bytes from the memory stream. 
            return Convert.ToBase64String(encrypted, 0, encrypted.Length);
        }

        /// <summary>Returns an decrypted string using Rijndael</summary>
        /// <param name="cipherString">String to decrypt</param>
		/// <returns>Returns an decrypted string using Rijndael</returns>
		public static string DecryptRijndael(String cipherString)
        {
            string plaintext = null;
            byte[] cipherText = Convert.FromBase64String(cipherString);
            using  (var rijAlg = Rijndael.Create())
            {
                rijAlg.Key = RijndaelKey;
                rijAlg.IV = RijndaelInitializationVector;
                ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for decryption. 
                using (var msDecrypt = new MemoryStream(cipherText)) 
                { 
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        // Read the decrypted bytes from the decrypting stream and place them in a string.
                        using (var srDecrypt = new StreamReader(csDecrypt))
                            plaintext = srDecrypt.ReadToEnd();
                    }
                }
            }
            return plaintext;
        }

        #endregion
    }
}

/*
 * Turns each byte into two uppercase hexadecimal characters and parses character pairs back into
 * bytes, so lengths always differ by a factor of two.
 */
using System;
using System.Text;

namespace VELRENIA.Text
{
    public class HexEncoding : Encoding
    {
        #region implemented abstract members of Encoding

        /// <summary>
        /// Two characters make one byte, so a count of 7 gives 3.
        /// </summary>
        public override int GetByteCount(char[] chars, int index, int count)
        {
            return count / 2;
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            for (int i = 0; i < charCount; i += 2)
            {
                // i >> 1 maps character pairs 0-1, 2-3 and so on to bytes 0, 1 and so on;
                // Convert.ToByte with base 16 accepts upper- and lowercase digits.
                bytes[byteIndex + (i >> 1)] = global::System.Convert.ToByte(new string(chars, charIndex + i, 2), 16);
            }
            return charCount / 2;
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return count * 2;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            string hexValue;
            for (int i = 0; i < byteCount; i++)
            {
                // X2 pads to two uppercase digits, so 10 becomes 0A and 255 becomes FF.
                hexValue = bytes[i + byteIndex].ToString("X2");
                chars[charIndex + (i * 2) + 0] = hexValue[0];
                chars[charIndex + (i * 2) + 1] = hexValue[1];
            }
            return byteCount * 2;
        }

        public override int GetMaxByteCount(int charCount)
        {
            return charCount / 2;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount * 2;
        }
        #endregion
    }
}

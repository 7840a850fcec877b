/*
 * Frames byte arrays with an escape byte (E below) and a terminator (T) or separator (S) byte, so
 * that any payload can share one stream. Escape prefixes each special byte with E, and Unescape
 * undoes that. EscapeChain ends every escaped part with T, while EscapeJoin puts S between parts.
 * The readers find each delimiter with Array.IndexOf and count the run of E just before it with
 * NumOccurrencesBefore. An even run marks a real delimiter and an odd run an escaped one, which
 * holds only when E itself is escaped, as the default special sets ensure.
 */
using System;
using System.Collections.Generic;

namespace VELRENIA.General.Serialization
{
    public static class EscapeBytes
    {
        /// <summary>
        /// Extracts every complete frame, unescaped, and replaces nData through the ref parameter
        /// with the bytes after the last real terminator. A partial frame therefore stays in the
        /// buffer until more bytes arrive: {a,T,b} yields frame {a} and leaves nData as {b}.
        /// </summary>
        public static List<byte[]> UnchainUnescapeRemove(ref byte[] nData, byte nTerminatorByte, byte nEscapeByte)
        {
            List<byte[]> lResult = new List<byte[]>();
            int lCursor = 0;
            // The search resumes one past each hit. An escaped terminator does not move lCursor,
            // so it stays inside the current frame and Unescape restores it.
            for (int lPos = Array.IndexOf(nData, nTerminatorByte); lPos >= 0; lPos = Array.IndexOf(nData, nTerminatorByte, lPos + 1))
            {
                // For {a,E,T,T}, the first T has one E before it and is skipped. The second T has
                // none, so it closes the frame {a,E,T}, which unescapes to {a,T}.
                if (NumOccurrencesBefore(nData, nEscapeByte, lPos) % 2 == 0)
                {
                    byte[] lNewData = new byte[lPos - lCursor];
                    System.Buffer.BlockCopy(nData, lCursor, lNewData, 0, lNewData.Length);
                    lResult.Add(Unescape(lNewData, nEscapeByte));
                    lCursor = lPos + 1;
                }
            }
            byte[] lRemainingData = new byte[nData.Length - lCursor];
            System.Buffer.BlockCopy(nData, lCursor, lRemainingData, 0, lRemainingData.Length);
            nData = lRemainingData;
            return lResult;
        }

        /// <summary>
        /// Extracts frames the same way as UnchainUnescapeRemove, but drops the bytes after the
        /// last real terminator.
        /// </summary>
        public static List<byte[]> UnchainUnescape(byte[] nData, byte nTerminatorByte, byte nEscapeByte)
        {
            List<byte[]> lResult = new List<byte[]>();
            int lCursor = 0;
            for (int lPos = Array.IndexOf(nData, nTerminatorByte); lPos >= 0; lPos = Array.IndexOf(nData, nTerminatorByte, lPos + 1))
            {
                if (NumOccurrencesBefore(nData, nEscapeByte, lPos) % 2 == 0)
                {
                    byte[] lNewData = new byte[lPos - lCursor];
                    System.Buffer.BlockCopy(nData, lCursor, lNewData, 0, lNewData.Length);
                    lResult.Add(Unescape(lNewData, nEscapeByte));
                    lCursor = lPos + 1;
                }
            }
            return lResult;
        }

        /// <summary>
        /// Reads EscapeJoin output. The bytes after the last separator form a final part, so n real
        /// separators give n+1 parts, and an empty array gives one empty part.
        /// </summary>
        public static List<byte[]> SplitUnescape(byte[] nData, byte nSeparatorByte, byte nEscapeByte)
        {
            List<byte[]> lResult = new List<byte[]>();
            int lCursor = 0;
            for (int lPos = Array.IndexOf(nData, nSeparatorByte); lPos >= 0; lPos = Array.IndexOf(nData, nSeparatorByte, lPos + 1))
            {
                if (NumOccurrencesBefore(nData, nEscapeByte, lPos) % 2 == 0)
                {
                    byte[] lNewData = new byte[lPos - lCursor];
                    System.Buffer.BlockCopy(nData, lCursor, lNewData, 0, lNewData.Length);
                    lResult.Add(Unescape(lNewData, nEscapeByte));
                    lCursor = lPos + 1;
                }
            }
            byte[] lRemainingData = new byte[nData.Length - lCursor];
            System.Buffer.BlockCopy(nData, lCursor, lRemainingData, 0, lRemainingData.Length);
            lResult.Add(Unescape(lRemainingData, nEscapeByte));
            return lResult;
        }

        /// <summary>
        /// Counts consecutive escape bytes just before nStartIndex, stopping at any other byte or
        /// at the start. For {a,E,E,T} at index 3 it returns 2, which is even, so that T is real
        /// and preceded by an escaped E.
        /// </summary>
        private static int NumOccurrencesBefore(byte[] nData, byte nSearchByte, int nStartIndex)
        {
            int lResult = 0;
            for (int i = nStartIndex - 1; i >= 0; i--)
            {
                if (nData[i] != nSearchByte)
                {
                    break;
                }
                lResult++;
            }
            return lResult;
        }

        /// <summary>
        /// Returns the first frame unescaped and puts the bytes after its terminator in a new array
        /// in nRemainingData. With no real terminator it returns null and hands back nData itself.
        /// </summary>
        public static byte[] UnchainUnescapeGetOne(byte[] nData, byte nTerminatorByte, byte nEscapeByte, out byte[] nRemainingData)
        {
            int lCursor = 0;
            for (int lPos = Array.IndexOf(nData, nTerminatorByte); lPos >= 0; lPos = Array.IndexOf(nData, nTerminatorByte, lPos + 1))
            {
                if (NumOccurrencesBefore(nData, nEscapeByte, lPos) % 2 == 0)
                {
                    byte[] lNewData = new byte[lPos - lCursor];
                    System.Buffer.BlockCopy(nData, lCursor, lNewData, 0, lNewData.Length);
                    lCursor = lPos + 1;
                    byte[] lResult = Unescape(lNewData, nEscapeByte);
                    nRemainingData = new byte[nData.Length - lCursor];
                    System.Buffer.BlockCopy(nData, lCursor, nRemainingData, 0, nRemainingData.Length);
                    return lResult;
                }
            }
            nRemainingData = nData;
            return null;
        }

        /// <summary>
        /// Applies the same terminator test without copying, so a caller can check for a full frame
        /// before extracting one.
        /// </summary>
        public static bool UnchainUnescapeHasOne(byte[] nData, byte nTerminatorByte, byte nEscapeByte)
        {
            for (int lPos = Array.IndexOf(nData, nTerminatorByte); lPos >= 0; lPos = Array.IndexOf(nData, nTerminatorByte, lPos + 1))
            {
                if (NumOccurrencesBefore(nData, nEscapeByte, lPos) % 2 == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops each escape byte and copies the byte after it literally, so {a,E,E,b} gives
        /// {a,E,b}. Unescaping never grows the data, so a buffer of the input's length is enough
        /// and is trimmed at the end.
        /// </summary>
        public static byte[] Unescape(byte[] nData, byte nEscapeByte)
        {
            byte[] lResult = new byte[nData.Length];
            int lResultPos = 0;
            int lCursor = 0;
            // Resuming at lPos + 2 skips the escaped byte, so an escaped E is not read as the
            // start of another escape.
            for (int lPos = Array.IndexOf(nData, nEscapeByte); lPos >= 0; lPos = Array.IndexOf(nData, nEscapeByte, lPos + 2))
            {
                System.Buffer.BlockCopy(nData, lCursor, lResult, lResultPos, lPos - lCursor);
                lResultPos = lResultPos + lPos - lCursor;
                // An escape byte in the last position has nothing to escape and raises
                // FormatException.
                if (nData.Length > lPos + 1)
                {
                    lResult[lResultPos] = nData[lPos + 1];
                    lCursor = lPos + 2;
                }
                else
                {
                    throw new FormatException();
                }
                lResultPos = lResultPos + 1;
                lCursor = lPos + 2;
            }
            System.Buffer.BlockCopy(nData, lCursor, lResult, lResultPos, nData.Length - lCursor);
            lResultPos = lResultPos + (nData.Length - lCursor);
            byte[] lResultSubset = new byte[lResultPos];
            System.Buffer.BlockCopy(lResult, 0, lResultSubset, 0, lResultSubset.Length);
            return lResultSubset;
        }

        public static byte[] EscapeChain(List<byte[]> nData, byte nTerminatorByte, byte nEscapeByte)
        {
            return EscapeChain(nData, nTerminatorByte, nEscapeByte, new byte[] { nTerminatorByte, nEscapeByte });
        }

        /// <summary>
        /// The output length is the sum of the escaped lengths plus one terminator per part. With
        /// the default special set, parts {a} and {T} give {a,T,E,T,T}, 5 bytes, and an empty list
        /// gives an empty array.
        /// </summary>
        public static byte[] EscapeChain(List<byte[]> nData, byte nTerminatorByte, byte nEscapeByte, byte[] nSpecialBytes)
        {
            int lLength = 0;
            List<byte[]> lResultChain = new List<byte[]>();
            for (int lCnt = 0; lCnt < nData.Count; lCnt++)
            {
                byte[] lEscaped = Escape(nData[lCnt], nEscapeByte, nSpecialBytes);
                lLength = lLength + lEscaped.Length;
                lResultChain.Add(Escape(nData[lCnt], nEscapeByte, nSpecialBytes));
            }
            lLength = lLength + lResultChain.Count;
            int lResultPos = 0;
            byte[] lResult = new byte[lLength];
            for (int lCnt = 0; lCnt < lResultChain.Count; lCnt++)
            {
                System.Buffer.BlockCopy(lResultChain[lCnt], 0, lResult, lResultPos, lResultChain[lCnt].Length);
                lResultPos = lResultPos + lResultChain[lCnt].Length;
                lResult[lResultPos] = nTerminatorByte;
                lResultPos++;
            }
            return lResult;
        }

        public static byte[] EscapeJoin(List<byte[]> nData, byte nSeparatorByte, byte nEscapeByte)
        {
            return EscapeJoin(nData, nSeparatorByte, nEscapeByte, new byte[] { nSeparatorByte, nEscapeByte });
        }

        /// <summary>
        /// Separators go only between parts, so the length grows by Count - 1, guarded so an empty
        /// list gives an empty array rather than a negative size. Parts {a} and {b} give {a,S,b}.
        /// </summary>
        public static byte[] EscapeJoin(List<byte[]> nData, byte nSeparatorByte, byte nEscapeByte, byte[] nSpecialBytes)
        {
            int lLength = 0;
            List<byte[]> lResultChain = new List<byte[]>();
            for (int lCnt = 0; lCnt < nData.Count; lCnt++)
            {
                byte[] lEscaped = Escape(nData[lCnt], nEscapeByte, nSpecialBytes);
                lLength = lLength + lEscaped.Length;
                lResultChain.Add(Escape(nData[lCnt], nEscapeByte, nSpecialBytes));
            }
            if (lResultChain.Count > 0)
            {
                lLength = lLength + lResultChain.Count - 1;
            }
            int lResultPos = 0;
            byte[] lResult = new byte[lLength];
            for (int lCnt = 0; lCnt < lResultChain.Count; lCnt++)
            {
                if (lCnt > 0)
                {
                    lResult[lResultPos] = nSeparatorByte;
                    lResultPos++;
                }
                System.Buffer.BlockCopy(lResultChain[lCnt], 0, lResult, lResultPos, lResultChain[lCnt].Length);
                lResultPos = lResultPos + lResultChain[lCnt].Length;
            }
            return lResult;
        }

        /// <summary>
        /// Allocates twice the input length, which is the size when every byte is special, then
        /// trims to what was written. With special set {T,E}, {a,T} becomes {a,E,T}.
        /// </summary>
        public static byte[] Escape(byte[] nData, byte nEscapeByte, byte[] nSpecialBytes)
        {
            byte[] lResult = new byte[nData.Length * 2];
            int lResultPos = 0;
            for (int lCnt = 0; lCnt < nData.Length; lCnt++)
            {
                if (Array.IndexOf(nSpecialBytes, nData[lCnt]) > -1)
                {
                    lResult[lResultPos] = nEscapeByte;
                    lResultPos++;
                }
                lResult[lResultPos] = nData[lCnt];
                lResultPos++;
            }
            byte[] lResultSubset = new byte[lResultPos];
            System.Buffer.BlockCopy(lResult, 0, lResultSubset, 0, lResultSubset.Length);
            return lResultSubset;
        }

        public static byte[] Prepend(byte nPrependByte, byte[] nData)
        {
            byte[] lResult = new byte[nData.Length + 1];
            lResult[0] = nPrependByte;
            System.Buffer.BlockCopy(nData, 0, lResult, 1, nData.Length);
            return lResult;
        }

        public static byte[] Concat(byte[] nFirst, byte[] nSecond)
        {
            byte[] lResult = new byte[nFirst.Length + nSecond.Length];
            System.Buffer.BlockCopy(nFirst, 0, lResult, 0, nFirst.Length);
            System.Buffer.BlockCopy(nSecond, 0, lResult, nFirst.Length, nSecond.Length);
            return lResult;
        }

        public static byte[] SubByte(byte[] nData, int nIndex)
        {
            return SubByte(nData, nIndex, nData.Length - nIndex);
        }

        /// <summary>
        /// Copies nLength bytes starting at nIndex, and BlockCopy throws ArgumentException when
        /// that range runs past the end. The two-argument overload takes everything from nIndex on.
        /// </summary>
        public static byte[] SubByte(byte[] nData, int nIndex, int nLength)
        {
            byte[] lResult = new byte[nLength];
            System.Buffer.BlockCopy(nData, nIndex, lResult, 0, lResult.Length);
            return lResult;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;

namespace VELRENIA.General
{
    /// <summary>
    /// Turns the binary XML that an APK holds (AndroidManifest.xml) back into XML text. Attribute names are written
    /// without their namespace prefix, so that the manifest's android:versionName reads as versionName.
    /// </summary>
    public class AndroidDecompress
    {
        private const int XmlType = 0x0003;
        private const int StringPoolType = 0x0001;
        private const int StartElementType = 0x0102;
        private const int EndElementType = 0x0103;
        private const int CDataType = 0x0104;
        private const int Utf8Flag = 1 << 8;

        private byte[] FData;
        private List<string> FStrings = new List<string>();

        /// <summary>
        /// Decodes a binary XML document. Data after the document's end is ignored, and a cut-off document gives the
        /// elements that were read in full.
        /// </summary>
        public string decompressXML(byte[] xml)
        {
            FData = xml;
            FStrings.Clear();
            StringBuilder lResult = new StringBuilder();
            if (xml == null || xml.Length < 8 || ReadUInt16(0) != XmlType)
                return "";

            int lEnd = Math.Min(ReadInt32(4), xml.Length);
            int lPos = ReadUInt16(2);
            while (lPos + 8 <= lEnd)
            {
                int lType = ReadUInt16(lPos);
                int lHeaderSize = ReadUInt16(lPos + 2);
                int lSize = ReadInt32(lPos + 4);
                if (lSize < 8 || lPos + lSize > lEnd)
                    break;
                int lBody = lPos + lHeaderSize;
                switch (lType)
                {
                    case StringPoolType:
                        ReadStringPool(lPos);
                        break;
                    case StartElementType:
                        WriteStartElement(lResult, lBody);
                        break;
                    case EndElementType:
                        lResult.Append("</").Append(GetString(ReadInt32(lBody + 4))).Append('>');
                        break;
                    case CDataType:
                        lResult.Append(SecurityElement.Escape(GetString(ReadInt32(lBody))));
                        break;
                }
                lPos += lSize;
            }
            return lResult.ToString();
        }

        private void WriteStartElement(StringBuilder nResult, int nBody)
        {
            nResult.Append('<').Append(GetString(ReadInt32(nBody + 4)));
            int lAttributeStart = ReadUInt16(nBody + 8);
            int lAttributeSize = ReadUInt16(nBody + 10);
            int lAttributeCount = ReadUInt16(nBody + 12);
            for (int i = 0; i < lAttributeCount; i++)
            {
                int lAttribute = nBody + lAttributeStart + i * lAttributeSize;
                string lName = GetString(ReadInt32(lAttribute + 4));
                int lRawValue = ReadInt32(lAttribute + 8);
                string lValue = lRawValue >= 0 ? GetString(lRawValue) : FormatValue(FData[lAttribute + 15], ReadInt32(lAttribute + 16));
                nResult.Append(' ').Append(lName).Append("=\"").Append(SecurityElement.Escape(lValue)).Append('"');
            }
            nResult.Append('>');
        }

        private string FormatValue(int nType, int nData)
        {
            switch (nType)
            {
                case 0x01:
                    return "@0x" + nData.ToString("X8");
                case 0x03:
                    return GetString(nData);
                case 0x04:
                    return BitConverter.Int32BitsToSingle(nData).ToString(CultureInfo.InvariantCulture);
                case 0x10:
                    return nData.ToString(CultureInfo.InvariantCulture);
                case 0x12:
                    return nData != 0 ? "true" : "false";
                default:
                    return "0x" + nData.ToString("X8");
            }
        }

        private void ReadStringPool(int nChunk)
        {
            int lCount = ReadInt32(nChunk + 8);
            bool lUtf8 = (ReadInt32(nChunk + 16) & Utf8Flag) != 0;
            int lStringsStart = nChunk + ReadInt32(nChunk + 20);
            int lOffsets = nChunk + ReadUInt16(nChunk + 2);
            for (int i = 0; i < lCount; i++)
            {
                int lPos = lStringsStart + ReadInt32(lOffsets + i * 4);
                FStrings.Add(lUtf8 ? ReadUtf8(lPos) : ReadUtf16(lPos));
            }
        }

        private string ReadUtf16(int nPos)
        {
            int lLength = ReadUInt16(nPos);
            nPos += 2;
            if ((lLength & 0x8000) != 0)
            {
                lLength = ((lLength & 0x7FFF) << 16) | ReadUInt16(nPos);
                nPos += 2;
            }
            return Encoding.Unicode.GetString(FData, nPos, lLength * 2);
        }

        private string ReadUtf8(int nPos)
        {
            // The length in characters comes first and the length in bytes second; each takes two bytes when its
            // high bit is set.
            nPos += (FData[nPos] & 0x80) != 0 ? 2 : 1;
            int lLength = FData[nPos];
            if ((lLength & 0x80) != 0)
            {
                lLength = ((lLength & 0x7F) << 8) | FData[nPos + 1];
                nPos++;
            }
            return Encoding.UTF8.GetString(FData, nPos + 1, lLength);
        }

        private string GetString(int nIndex)
        {
            return nIndex >= 0 && nIndex < FStrings.Count ? FStrings[nIndex] : "";
        }

        private int ReadUInt16(int nPos)
        {
            return FData[nPos] | (FData[nPos + 1] << 8);
        }

        private int ReadInt32(int nPos)
        {
            return BitConverter.ToInt32(FData, nPos);
        }
    }
}

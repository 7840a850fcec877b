/*
 * Wraps another TextReader and turns each visible U+241D group-separator symbol back into the 0x1D
 * control character on every read path. Text stored with the printable symbol therefore yields raw
 * separator data. SelfscanTextWriter performs the reverse mapping.
 */
using System;
using System.IO;


#pragma warning disable 1591
namespace Selfscan.Serialization
{
    public sealed class SelfscanTextReader : TextReader
    {
        private const char GroupSeparator = '\x1d';
        private const char GroupSeparatorRepresentation = '\u241D';
        private readonly TextReader _reader;

        public SelfscanTextReader(TextReader reader)
        {
            _reader = reader;
        }

        public override int Peek()
        {
            var chr = _reader.Peek();
            // End of input (-1) passes through unchanged.
            if (chr == 0x241D)
            {
                chr = 0x001D;
            }

            return chr;
        }

        public override int Read()
        {
            var chr = _reader.Read();
            if (chr == 0x241D)
            {
                chr = 0x001D;
            }

            return chr;
        }

        public override int Read(char[] buffer, int index, int count)
        {
            var length = _reader.Read(buffer, index, count);

            // Only the length characters actually read are rewritten, starting at index, which
            // serves as the moving cursor.
            for (var i = 0; i < length; i++)
            {
                if (buffer[index] == 0x241D)
                {
                    buffer[index] = GroupSeparator;
                }
                index++;
            }

            return length;
        }

        public override string ReadLine()
        {
            var value = _reader.ReadLine();
            // A null returned at end of input stays null.
            if (!String.IsNullOrEmpty(value))
            {
                value = value.Replace(GroupSeparatorRepresentation, GroupSeparator);
            }

            return value;
        }

        public override string ReadToEnd()
        {
            var value = _reader.ReadToEnd();
            if (!String.IsNullOrEmpty(value))
            {
                value = value.Replace(GroupSeparatorRepresentation, GroupSeparator);
            }

            return value;
        }
    }
}

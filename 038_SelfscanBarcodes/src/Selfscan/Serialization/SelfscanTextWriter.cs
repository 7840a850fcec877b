/*
 * Wraps another TextWriter and writes each 0x1D group separator as the visible U+241D symbol, the
 * inverse of SelfscanTextReader. Only Write(char) is overridden; the base TextWriter string and
 * array overloads route through it.
 */
using System.IO;
using System.Text;


namespace Selfscan.Serialization
{
    public sealed class SelfscanTextWriter : TextWriter
    {
        private const char GroupSeparator = '\x1d';
        private const char GroupSeparatorRepresentation = '\u241D';
        private readonly TextWriter _writer;

        public SelfscanTextWriter(TextWriter writer)
        {
            _writer = writer;
        }

        public override void Write(char value)
        {
            if (value == GroupSeparator)
            {
                value = GroupSeparatorRepresentation;
            }

            _writer.Write(value);
        }

        public override Encoding Encoding => Encoding.Default;
    }
}

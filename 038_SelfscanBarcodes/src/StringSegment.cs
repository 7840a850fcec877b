using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Selfscan.Barcodes
{
    /// <summary>
    /// Portion of a string.
    /// </summary>
    public sealed class StringSegment
        : IList<Char>
    {
        private readonly List<Char> list;
        private Int32 first;
        private Int32 after;

        /// <summary>
        /// Constructs StringSegment from specified string.
        /// </summary>
        /// <param name="string">String from which segment is created.</param>
        public StringSegment(String @string)
        {
            this.list = new List<Char>(@string);
            this.first = 0;
            this.after = @string.Length;
        }

        /// <summary>
        /// Constructs StringSegment from string starting from specified index to end.
        /// </summary>
        /// <param name="string">String from which segment is created.</param>
        /// <param name="first">Zero-based index of first character to include into segment.</param>
        public StringSegment(String @string, Int32 first)
        {
            this.list = new List<Char>(@string);
            this.first = first;
            this.after = @string.Length;
        }

        /// <summary>
        /// Constructs StringSegment from portion of specified string.
        /// </summary>
        /// <param name="string">String from which segment is created.</param>
        /// <param name="first">Zero-based index to first character to include into segment.</param>
        /// <param name="count">Number of characters to include into segment.</param>
        public StringSegment(String @string, Int32 first, Int32 count)
        {
            this.list = new List<Char>(@string);
            this.first = first;
            this.after = first + count;
        }

        /// <summary>
        /// Constructs StringSegment from specified character list.
        /// </summary>
        /// <param name="characters">Characters.</param>
        internal StringSegment(List<Char> characters)
        {
            this.list = characters;
            this.first = 0;
            this.after = characters.Count;
        }

        /// <summary>
        /// Constructs StringSegment from specified character list portion.
        /// </summary>
        /// <param name="characters">Characters.</param>
        /// <param name="first">First character of subset.</param>
        /// <param name="after">Last character of subset + 1</param>
        private StringSegment(List<Char> characters, Int32 first, Int32 after)
        {
            this.list = characters;
            this.first = first;
            this.after = after;
        }

        /// <summary>
        /// Creates StringSegment from source string without white space characters outside quotes.
        /// </summary>
        /// <param name="string">Source string.</param>
        /// <returns>StringSegment.</returns>
        public static StringSegment CreateWithoutWhitespace(String @string)
        {
            Boolean inQuotes = false;
            Boolean escape = false;
            var cleanedBuilder = new List<Char>(@string.Length);
            for (int i = 0; i < @string.Length; i++)
            {
                Char character = @string[i];
                if (!Char.IsWhiteSpace(character) || inQuotes)
                {
                    cleanedBuilder.Add(character);

                    if (escape)
                    {
                        escape = false;
                    }
                    else if (character == '"')
                    {
                        inQuotes = !inQuotes;
                    }
                    else if (character == '\\' && inQuotes)
                    {
                        escape = true;
                    }
                }
            }
            return new StringSegment(cleanedBuilder, 0, cleanedBuilder.Count);
        }

        /// <summary>
        /// Splits the StringSegment.
        /// </summary>
        /// <param name="separator">Separator character.</param>
        /// <returns>Sequence of StringSegments.</returns>
        public IEnumerable<StringSegment> Split(Char separator)
        {
            int start = this.first;
            for (int current = this.first; current < this.after; current++)
            {
                if (this.list[current] == separator)
                {
                    yield return new StringSegment(this.list, start, current);
                    start = current + 1;
                }
            }
            yield return new StringSegment(this.list, start, this.after);
        }

        /// <summary>
        /// Splits the StringSegment.
        /// </summary>
        /// <param name="separator">Separator character.</param>
        /// <param name="RemoveEmptyEntries">Removes empty entries.</param>
        /// <returns>Sequence of StringSegments.</returns>
        public IEnumerable<StringSegment> Split(Char separator, Boolean RemoveEmptyEntries)
        {
            int start = this.first;
            for (int current = this.first; current < this.after; current++)
            {
                if (this.list[current] == separator)
                {
                    if (start < current || !RemoveEmptyEntries)
                    {
                        yield return new StringSegment(this.list, start, current);
                    }
                    start = current + 1;
                }
            }
            if (start < this.after || !RemoveEmptyEntries)
            {
                yield return new StringSegment(this.list, start, this.after);
            }
        }

        /// <summary>
        /// Splits the StringSegment outside possible quotes.
        /// </summary>
        /// <param name="separator">Separator character.</param>
        /// <returns>Sequence of StringSegments.</returns>
        public IEnumerable<StringSegment> SplitOutsideQuotes(char separator)
        {
            Boolean inQuotes = false;
            Int32 start = this.first;
            for (Int32 current = this.first; current < this.after; current++)
            {
                Char value = this.list[current];
                if (value == '"')
                {
                    inQuotes = !inQuotes;
                }
                else if (value == '\\' && inQuotes)
                {
                    current++;
                }
                else if (value == separator && !inQuotes)
                {
                    yield return new StringSegment(this.list, start, current);
                    start = current + 1;
                }
            }
            yield return new StringSegment(this.list, start, this.after);
        }

        /// <summary>
        /// Splits the StringSegment outside possible quotes and brackets (value level 0)
        /// </summary>
        /// <param name="separator">Separator character.</param>
        /// <returns>Sequence of StringSegments.</returns>
        public IEnumerable<StringSegment> SplitOutsideQuotesAndBrackets(Char separator)
        {
            Boolean inQuotes = false;
            Int32 level = 0;
            Int32 start = this.first;
            for (Int32 current = this.first; current < this.after; current++)
            {
                Char value = this.list[current];
                if (value == '"')
                {
                    inQuotes = !inQuotes;
                }
                else if (inQuotes)
                {
                    if (value == '\\')
                    {
                        current++;
                    }
                }
                else if (value == '(')
                {
                    level++;
                }
                else if (value == ')')
                {
                    level--;
                }
                else if (value == separator && level == 0)
                {
                    yield return new StringSegment(this.list, start, current);
                    start = current + 1;
                }
            }
            yield return new StringSegment(this.list, start, this.after);
        }

        /// <summary>
        /// Checks if StringSegment contains any of the specified characters.
        /// </summary>
        /// <param name="characters">Characters.</param>
        public Boolean ContainsAny(params Char[] characters)
        {
            for (Int32 i = this.first; i < this.after; i++)
            {
                if (Array.IndexOf(characters, this.list[i]) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unquotes segment.
        /// </summary>
        /// <param name="unquoted">Unquoted string.</param>
        /// <returns>true, if string was unquoted successfully.</returns>
        public Boolean TryUnquote(out String unquoted)
        {
            if ((this.after - this.first) < 2)
            {
                unquoted = null;
                return false;
            }
            if (this.list[this.first] != '"')
            {
                unquoted = null;
                return false;
            }
            if (this.list[this.after - 1] != '"')
            {
                unquoted = null;
                return false;
            }
            var unquotedString = new StringBuilder();
            for (int i = this.first + 1; i < this.after - 1; i++)
            {
                Char c = this.list[i];
                switch (c)
                {
                    case '"':
                        unquoted = null;
                        return false;

                    case '\\':
                        i++;
                        break;
                }
                unquotedString.Append(this.list[i]);
            }
            unquoted = unquotedString.ToString();
            return true;
        }

        /// <summary>
        /// Excludes all characters.
        /// </summary>
        public void ExcludeAll()
        {
            this.first = this.after;
        }

        /// <summary>
        /// Excludes first characters until specified terminator character is found.
        /// </summary>
        /// <param name="terminator">Terminator character.</param>
        /// <param name="excluded">Excluded characters on success.</param>
        /// <returns>true, if terminator character was found, otherwise false.</returns>
        public Boolean ExcludeUntil(Char terminator, out StringSegment excluded)
        {
            for (int i = this.first; i < this.after; i++)
            {
                if (this.list[i] == terminator)
                {
                    excluded = new StringSegment(this.list, this.first, i);
                    this.first = i + 1;
                    return true;
                }
            }
            excluded = null;
            return false;
        }

        /// <summary>
        /// Excludes first character if it equals specified character.
        /// </summary>
        /// <param name="char">Character.</param>
        /// <returns>true, if first character equals specified character, otherwise false.</returns>
        public Boolean ExcludeFirst(Char @char)
        {
            if (this.first == this.after)
            {
                return false;
            }
            if (this.list[this.first] != @char)
            {
                return false;
            }
            this.first++;
            return true;
        }

        /// <summary>
        /// Excludes last character if it equals specified character.
        /// </summary>
        /// <param name="char">Character.</param>
        /// <returns>true, if last character equals specified character, otherwise false.</returns>
        public Boolean ExcludeLast(Char @char)
        {
            if (this.first == this.after)
            {
                return false;
            }
            if (this.list[this.after - 1] != @char)
            {
                return false;
            }
            this.after--;
            return true;
        }

        /// <summary>
        /// Exludes last char and returns it or specified default character if segment is empty.
        /// </summary>
        /// <param name="default">Default character.</param>
        public Char ExludeLastOrGetDefault(Char @default)
        {
            if (this.first == this.after)
            {
                return @default;
            }
            Char c = this.list[this.after - 1];
            this.after--;
            return c;
        }

        /// <summary>
        /// Creates string segment to a string.
        /// </summary>
        public override String ToString()
        {
            int length = this.after - this.first;
            var chars = new Char[length];
            this.list.CopyTo(this.first, chars, 0, length);
            return new String(chars);
        }

        #region IList implementation

        /// <summary>
        /// The number of elements contained in the StringSegment.
        /// </summary>
        public Int32 Count
        {
            get
            {
                return this.after - this.first;
            }
        }

        /// <summary>
        /// Gets the character at the zero-based index.
        /// </summary>
        /// <param name="index">Zero-based index.</param>
        /// <returns>Character at the zero-based index.</returns>
        public Char this[Int32 index]
        {
            get
            {
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("index", "Index must be greater or equal to 0");
                }
                index += this.first;
                if (index >= this.after)
                {
                    throw new ArgumentOutOfRangeException("index", "Index must be smaller than Count");
                }
                return this.list[index];
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Enumerates the characters of the StringSegment.
        /// </summary>
        public IEnumerator<Char> GetEnumerator()
        {
            for (int i = this.first; i < this.after; i++)
            {
                yield return this.list[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Finds the zero-based index of specified item.
        /// </summary>
        /// <param name="item">Character to find.</param>
        public Int32 IndexOf(Char item)
        {
            int index = this.list.IndexOf(item, this.first);
            if (index >= 0 && index < this.after)
            {
                return index - this.first;
            }
            return -1;
        }

        void IList<Char>.Insert(Int32 index, Char item)
        {
            throw new NotSupportedException();
        }

        void IList<Char>.RemoveAt(Int32 index)
        {
            throw new NotSupportedException();
        }

        void ICollection<Char>.Add(Char item)
        {
            throw new NotSupportedException();
        }

        void ICollection<Char>.Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does the list contain specified character?
        /// </summary>
        /// <param name="item">Character to find.</param>
        /// <returns>true, if character is found, otherwise false.</returns>
        public Boolean Contains(Char item)
        {
            return this.IndexOf(item) >= 0;
        }

        void ICollection<Char>.CopyTo(Char[] array, Int32 arrayIndex)
        {
            this.list.CopyTo(this.first, array, arrayIndex, this.Count);
        }

        Boolean ICollection<Char>.IsReadOnly
        {
            get
            {
                return true;
            }
        }

        Boolean ICollection<Char>.Remove(Char item)
        {
            throw new NotSupportedException();
        }

        #endregion IList implementation
    }
}

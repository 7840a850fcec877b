/*
 * Provides a mutable window, the half-open range from first to after, over a shared character
 * list, used to tokenise format text. CreateWithoutWhitespace builds the list, and the Split
 * methods hand out further windows over that same list without copying. The Exclude methods shrink
 * a window in place, so callers can peel off expected prefixes, suffixes and fields in sequence.
 * Escape and quote handling is shared by whitespace removal, quote-aware splitting and TryUnquote.
 */
using System;
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes
{
	internal sealed class StringSegment : IReadOnlyList<char>
	{
		/// <summary>
		/// Shared by every segment split from this one, so those segments never copy characters.
		/// </summary>
		private readonly IReadOnlyList<char> list;
		
		/// <summary>
		/// Inclusive start of the window, advanced by ExcludeFirst, ExcludeUntil and ExcludeAll.
		/// </summary>
		private int first;
		
		/// <summary>
		/// Exclusive end of the window, so the window is empty when first equals after.
		/// </summary>
		private int after;

		public StringSegment(string @string)
			: this(@string, 0)
		{
		}

		public StringSegment(string @string, int first)
		{
			list = @string.ToCharArray();
			this.first = first;
			after = @string.Length;
		}

		public StringSegment(string @string, int first, int count)
		{
			list = @string.ToCharArray();
			this.first = first;
			after = first + count;
		}

		internal StringSegment(IReadOnlyList<char> characters)
		{
			list = characters;
			first = 0;
			after = characters.Count;
		}

		/// <summary>
		/// Takes an exclusive end rather than a count, matching how the Split methods track
		/// positions.
		/// </summary>
		private StringSegment(IReadOnlyList<char> characters, int first, int after)
		{
			list = characters;
			this.first = first;
			this.after = after;
		}

		public static StringSegment CreateWithoutWhitespace(string @string)
		{
			// A backslash inside quotes sets escape, so the next character is kept and cannot
			// toggle quoting; for a b "c d" the result is ab"c d".
			bool quoted = false;
			bool escape = false;
			var characters = new List<char>(@string.Length);
			for (int index = 0; index < @string.Length; index++)
			{
				char c = @string[index];
				// Whitespace inside quotes is kept, because quoted values are significant.
				if (char.IsWhiteSpace(c) && !quoted)
					continue;

				characters.Add(c);
				
				if (escape)
				{
					escape = false;
					continue;
				}

				if (c == '"')
				{
					quoted = !quoted;
				}
				else if (c == '\\' && quoted)
				{
					escape = true;
				}
			}

			return new StringSegment(characters, 0, characters.Count);
		}

		public IEnumerable<StringSegment> Split(char separator)
		{
			int next = first;
			for (int index = first; index < after; index++)
			{
				if (list[index] == separator)
				{
					yield return new StringSegment(list, next, index);
					next = index + 1;
				}
			}

			// Always yields at least one segment: ",a" yields an empty segment and then "a".
			yield return new StringSegment(list, next, after);
		}

		public IEnumerable<StringSegment> Split(char separator, bool RemoveEmptyEntries)
		{
			int next = first;
			for (int index = first; index < after; index++)
			{
				if (list[index] == separator)
				{
					// With RemoveEmptyEntries, adjacent separators such as ",," produce nothing
					// between them.
					if (next < index || !RemoveEmptyEntries)
						yield return new StringSegment(list, next, index);
					next = index + 1;
				}
			}

			if (next < after || !RemoveEmptyEntries)
				yield return new StringSegment(list, next, after);
		}

		public IEnumerable<StringSegment> SplitOutsideQuotes(char separator)
		{
			bool inQuotes = false;
			int next = first;
			for (int index = first; index < after; index++)
			{
				char c = list[index];
				if (c == '"')
				{
					inQuotes = !inQuotes;
				}
				else if (c == '\\' & inQuotes)
				{
					// Skips the escaped character, so \" inside quotes does not end the quoted
					// run.
					index++;
				}
				else if (c == separator && !inQuotes)
				{
					yield return new StringSegment(list, next, index);
					next = index + 1;
				}
			}

			yield return new StringSegment(list, next, after);
		}

		public IEnumerable<StringSegment> SplitOutsideQuotesAndBrackets(char separator)
		{
			bool inQuotes = false;
			// Depth of parentheses outside quotes; separators split only at depth zero, so
			// "a(b,c),d" gives "a(b,c)" and "d".
			int level = 0;
			int next = first;
			for (int index = first; index < after; index++)
			{
				char c = list[index];
				switch (c)
				{
					case '"':
						inQuotes = !inQuotes;
						continue;
					case '\\':
						if (inQuotes)
							index++;
						continue;
					case '(':
						if (!inQuotes)
							level++;
						continue;
					case ')':
						if (!inQuotes)
							level--;
						continue;
					default:
						if (c == separator && !inQuotes && level == 0)
						{
							yield return new StringSegment(list, next, index);
							next = index + 1;
						}
						continue;
				}
			}

			yield return new StringSegment(list, next, after);
		}

		public bool ContainsAny(params char[] characters)
		{
			for (int index = first; index < after; index++)
			{
				if (Array.IndexOf(characters, list[index]) >= 0)
					return true;
			}

			return false;
		}

		public bool TryUnquote(out string unquoted)
		{
			// A quoted value needs at least its two enclosing quotes, so "" unquotes to an empty
			// string.
			if (after - first < 2)
			{
				unquoted = null;
				return false;
			}

			if (list[first] != '"')
			{
				unquoted = null;
				return false;
			}

			if (list[after - 1] != '"')
			{
				unquoted = null;
				return false;
			}

			var stringBuilder = new System.Text.StringBuilder();
			for (int index = first + 1; index < after - 1; index++)
			{
				switch (list[index])
				{
					// An unescaped quote inside means the segment is several quoted parts, so the
					// whole segment is rejected.
					case '"':
						unquoted = null;
						return false;
					case '\\':
						// Drops the backslash and appends the following character literally:
						// "a\"b" becomes a"b.
						index++;
						break;
				}

				stringBuilder.Append(list[index]);
			}

			unquoted = stringBuilder.ToString();
			return true;
		}

		public void ExcludeAll()
		{
			first = after;
		}

		public bool ExcludeUntil(char terminator, out StringSegment excluded)
		{
			for (int index = first; index < after; index++)
			{
				if (list[index] != terminator) continue;
				// The excluded part stops before the terminator, and the terminator itself is
				// consumed. If no terminator is found, the window stays unchanged.
				excluded = new StringSegment(list, first, index);
				first = index + 1;
				return true;
			}

			excluded = null;
			return false;
		}

		public bool ExcludeFirst(char @char)
		{
			if (first == after)
				return false;

			// Consumes the character only when it matches, letting callers test for an optional
			// prefix.
			if (list[first] != @char)
				return false;

			first++;
			return true;
		}

		public bool ExcludeLast(char @char)
		{
			if (first == after)
				return false;

			if (list[after - 1] != @char)
				return false;

			after--;
			return true;
		}

		/// <summary>
		/// Removes and returns the last character whatever it is, and returns the default only when
		/// the window is empty.
		/// </summary>
		public char ExludeLastOrGetDefault(char @default)
		{
			if (first == after)
				return @default;

			char c = list[after - 1];
			after--;
			return c;
		}

		public override string ToString()
		{
			int count = after - first;
			char[] characters = new char[count];
			for (int index = 0; index < count; index++)
			{
				characters[index] = list[first + index];
			}

			return new string(characters);
		}

		public int Count => after - first;

		public IEnumerator<char> GetEnumerator()
		{
			for (int index = first; index < after; index++)
			{
				yield return list[index];
			}
		}

		public char this[int index]
		{
			get
			{
				// The index is relative to the window, so index 0 is the character at first.
				if (index < 0)
					throw new ArgumentOutOfRangeException(nameof(index), @"Index must be greater or equal to 0");

				index += first;

				if (index >= after)
					throw new ArgumentOutOfRangeException(nameof(index), @"Index must be smaller than Count");

				return list[index];
			}
			// Segments are read-only views.
			set => throw new NotSupportedException();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Returns -1 when the character is absent from the window.
		/// </summary>
		public int IndexOf(char item)
		{
			for (int index = first; index < after; index++)
			{
				if (list[index] == item)
					return index - first;
			}

			return -1;
		}

		public bool Contains(char item) => IndexOf(item) >= 0;
	}
}

/*
 * Holds a GS1 application identifier code and its value as an immutable pair whose equality and
 * hash code both treat a null string as empty and compare ordinally, so a default instance equals
 * one built from two empty strings.
 */
using System;

namespace Selfscan.Barcodes.ExternalData.GS1
{
    public struct AIValue
    {
        /// <summary>
        /// Never assigned, so it stays the default value with both properties null.
        /// </summary>
        private static readonly AIValue empty;

        public static AIValue Empty
        {
            get
            {
                return AIValue.empty;
            }
        }

        /// <summary>
        /// The call to this() sets every field to its default before the two auto-properties are
        /// assigned, as the struct constructor requires.
        /// </summary>
        public AIValue(string code, string value)
            : this()
        {
            this.AICode = code;
            this.Value = value;
        }

        public string AICode { get; private set; }
        public string Value { get; private set; }

        public static bool operator !=(AIValue first, AIValue second)
        {
            return !first.Equals(second);
        }

        public static bool operator ==(AIValue first, AIValue second)
        {
            return first.Equals(second);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is AIValue))
                return false; // MSDN sagt explizit: sowas dann auf false setzen!
            AIValue other = (AIValue)obj;

            if (!String.Equals(this.AICode ?? String.Empty, other.AICode ?? String.Empty, StringComparison.Ordinal))
                return false;
            if (!String.Equals(this.Value ?? String.Empty, other.Value ?? String.Empty, StringComparison.Ordinal))
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            // This stays consistent with Equals, because null is mapped to the empty string here
            // just as it is in the comparison.
            return (AICode ?? String.Empty).GetHashCode() + (Value ?? String.Empty).GetHashCode();
        }

        static AIValue()
        {
        }
    }
}

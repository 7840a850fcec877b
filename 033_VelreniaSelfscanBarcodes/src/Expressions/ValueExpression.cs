/*
 * Expands a template string into characters: digits are kept, '*' becomes the context's whole
 * Remainder, and any other character is replaced using the context's IdentificationValues.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Velrenia.Selfscan.Barcodes.Expressions
{
    internal sealed class ValueExpression : IExpression
    {
        public ValueExpression(string value)
        {
            Debug.Assert(value != null);
            Value = value;
        }

        public string Value { get; private set; }

        public IReadOnlyList<char> Call(EvaluationContext context)
        {
            LinkedList<char> remainder = new LinkedList<char>();
            // The template is walked right to left with AddFirst, so the output keeps the
            // template's order; "12*" with remainder "AB" gives "12AB".
            for (int ii = Value.Length - 1; ii >= 0; ii--)
            {
                char valueChar = Value[ii];
                if (char.IsNumber(valueChar))
                {
                    remainder.AddFirst(valueChar);
                    continue;
                }

                switch (valueChar)
                {
                    // All of the remainder must be included 
                    case '*':
                        StringSegment all = context.Remainder;
                        // Copying backwards with AddFirst keeps the remainder's own order.
                        for (int jj = all.Count - 1; jj >= 0; jj--)
                        {
                            remainder.AddFirst(all[jj]);
                        }
                        break;
                    default:
                        StringSegment val;
                        // A character missing from IdentificationValues trips the assertion in
                        // debug builds and is otherwise kept as a literal.
                        if (!context.IdentificationValues.TryGetValue(valueChar, out val))
                        {
                            Debug.Assert(false);
                            remainder.AddFirst(valueChar);
                        }
                        else
                        {
                            // Only the one character returned by ExludeLastOrGetDefault('0') is
                            // added for the segment.
                            remainder.AddFirst(val.ExludeLastOrGetDefault('0'));
                        }
                        break;
                }
            }

            return new List<char>(remainder);
        }
    }
}

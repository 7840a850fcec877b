/*
 * Yields its literal Value as characters, with none of the digit, '*' or letter substitution that
 * ValueExpression applies.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Velrenia.Selfscan.Barcodes.Expressions
{
    internal sealed class QuotedValueExpression : IExpression
    {
        public QuotedValueExpression(string value)
        {
            Debug.Assert(value != null);
            Value = value;
        }

        public string Value { get; private set; }

        public IReadOnlyList<char> Call(EvaluationContext context)
        {
            return Value.ToCharArray();
        }
    }
}

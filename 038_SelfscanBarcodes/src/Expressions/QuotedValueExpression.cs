/*
 * Evaluates to the fixed text it was built with, as a new list on each call, so callers may change
 * the result without touching Value.
 */
using System.Collections.Generic;

namespace Selfscan.Barcodes.Expressions
{
    sealed class QuotedValueExpression : IExpression
    {
        public QuotedValueExpression(string value)
        {
            this.Value = value;
        }

        public string Value { get; private set; }

        public IList<char> Call(EvaluationContext context)
        {
            return new List<char>(this.Value);
        }
    }
}

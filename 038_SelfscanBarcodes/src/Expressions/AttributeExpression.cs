/*
 * Evaluates to the characters of a named string attribute from the evaluation context, or to an
 * empty list when the context lookup fails, so a missing attribute does not throw here.
 */
using System.Collections.Generic;

namespace Selfscan.Barcodes.Expressions
{
    sealed class AttributeExpression : IExpression
    {
        public AttributeExpression(string attributeName)
        {
            this.AttributeName = attributeName;
        }

        public string AttributeName { get; private set; }

        public IList<char> Call(EvaluationContext context)
        {
            string value;
            if (!context.Attributes.TryGetValue<string>(this.AttributeName, out value))
                value = string.Empty;
            return new List<char>(value);
        }
    }
}

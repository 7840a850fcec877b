/*
 * Yields the string value stored in the evaluation context's attributes under AttributeName, as
 * characters.
 */
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes.Expressions
{
    internal sealed class AttributeExpression : IExpression
    {
        public AttributeExpression(string attributeName)
        {
            AttributeName = attributeName;
        }

        public string AttributeName { get; private set; }

        public IReadOnlyList<char> Call(EvaluationContext context)
        {
            string attributeValue;
            // When the lookup fails the result is an empty sequence, not an error.
            if (!context.Attributes.TryGetValue<string>(AttributeName, out attributeValue))
            {
                attributeValue = string.Empty;
            }

            return attributeValue.ToCharArray();
        }
    }
}

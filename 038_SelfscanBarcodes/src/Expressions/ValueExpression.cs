using System;
using System.Collections.Generic;

namespace Selfscan.Barcodes.Expressions
{
    sealed class ValueExpression : IExpression
    {
        public ValueExpression(string value)
        {
            this.Value = value;
        }

        public string Value { get; private set; }

        public IList<char> Call(EvaluationContext context)
        {
            LinkedList<char> result = new LinkedList<char>();
            for (int indexInExpr = this.Value.Length - 1; indexInExpr >= 0; indexInExpr--)
            {
                char currentChar = this.Value[indexInExpr];
                if (Char.IsNumber(currentChar))
                {
                    // numbers just passed to result
                    result.AddFirst(currentChar);
                }
                else
                {
                    StringSegment context_identificationValue;
                    if (currentChar == '*') // * is placeholder for "remainder", i.e. "everything in barcode that has not been captured before"
                    {
                        StringSegment remainder = context.Remainder;
                        for (int index = remainder.Count - 1; index >= 0; index--)
                            result.AddFirst(remainder[index]);
                    }
                    else if (!context.IdentificationValues.TryGetValue(currentChar, out context_identificationValue))
                    {
                        // not found -> pass the character because it may e.g. be the decimal separator
                        result.AddFirst(currentChar);
                    }
                    else
                    {
                        // strip a single trailing zero (caused by using capture groups in regular expressions)
                        result.AddFirst(context_identificationValue.ExludeLastOrGetDefault('0'));
                    }
                }
            }
            return new List<char>(result);
        }
    }
}

/*
 * Appends a computed check digit to its single argument's characters, passing the whole argument
 * to BarcodeUtil. When the helper reports failure, evaluation stops with a BarcodeParseException.
 */
using System.Collections.Generic;

namespace Selfscan.Barcodes.Expressions
{
    sealed class AddChecksumFunction : FunctionExpression
    {
        public AddChecksumFunction(IList<IExpression> parameters)
            : base(parameters)
        { }

        /// <summary>
        /// The base constructor checks this count, so building the function with any other number
        /// of arguments throws.
        /// </summary>
        protected override int? ParameterCount
        {
            get
            {
                return 1;
            }
        }

        protected override IList<char> Call(IList<char>[] parameterValues, EvaluationContext context)
        {
            IList<char> value = parameterValues[0];
            // Copied first so that appending the digit never changes the argument's list.
            List<char> result = new List<char>(value);

            // calculate check digit
            char checkDigit;
            if (!BarcodeUtil.TryComputeCheckDigit(value, 0, value.Count, out checkDigit))
                throw new BarcodeParseException("Error computing EAN checkdigit: non-numeric data present");

            result.Add(checkDigit);
            return result;
        }
    }
}

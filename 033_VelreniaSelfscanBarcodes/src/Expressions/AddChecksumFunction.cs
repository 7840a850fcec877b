/*
 * Appends a check digit to its one argument: the input is copied to a new list,
 * BarcodeUtil.TryComputeCheckDigit runs over all of it, and the digit is added at the end.
 */
using System;
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes.Expressions
{
    internal sealed class AddChecksumFunction : FunctionExpression
    {
        public AddChecksumFunction(IReadOnlyList<IExpression> parameters)
            : base(parameters)
        {

        }

        protected override int? ParameterCount
        {
            get { return 1; }
        }

        protected override IReadOnlyList<char> Call(IReadOnlyList<char>[] parameterValues, EvaluationContext context)
        {
            IReadOnlyList<char> data = parameterValues[0];
            List<char> output = new List<char>(data);
            
            char checksum;
            // Failure throws InvalidChecksumException rather than passing the input through.
            if (!BarcodeUtil.TryComputeCheckDigit(data, 0, data.Count, out checksum))
            {
                throw new InvalidChecksumException("Error computing EAN checkdigit: non-numeric data present");
            }

            output.Add(checksum);

            return output;
        }
    }
}

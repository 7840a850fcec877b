/*
 * Strips leading '0' characters from its one argument, keeping at least one digit.
 */
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes.Expressions
{
    internal sealed class TrimFunction : FunctionExpression
    {
        public TrimFunction(IReadOnlyList<IExpression> parameters)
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

            List<char> trimmed = new List<char>(data);
            // The first non-'0' character at index ii marks the cut: "00120" loses two characters
            // and becomes "120".
            for (int ii = 0; ii < trimmed.Count; ii++)
            {
                if (trimmed[ii] != '0')
                {
                    trimmed.RemoveRange(0, ii);
                    return trimmed;
                }
            }

            // Empty or all-zero input, such as "000", yields the single character "0".
            trimmed.Clear();
            trimmed.Add('0');
            
            return trimmed;
        }
    }
}

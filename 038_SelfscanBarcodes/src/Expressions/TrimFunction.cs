/*
 * Removes leading '0' characters from its single argument, e.g. "00120" becomes "120".
 */
using System.Collections.Generic;

namespace Selfscan.Barcodes.Expressions
{
    sealed class TrimFunction : FunctionExpression
    {
        public TrimFunction(IList<IExpression> parameters)
            : base(parameters)
        {
        }

        protected override int? ParameterCount
        {
            get
            {
                return 1;
            }
        }

        protected override IList<char> Call(IList<char>[] parameterValues, EvaluationContext context)
        {
            List<char> result = new List<char>(parameterValues[0]);
            // The index of the first non-zero character is the number of zeros to drop; if there
            // is no such character, the loop falls through.
            for (int i = 0; i < result.Count; i++)
            {
                if (result[i] != '0')
                {
                    result.RemoveRange(0, i);
                    return result;
                }
            }
            // An argument of all zeros and an empty argument both give "0", e.g. "000" becomes
            // "0".
            result.Clear();
            result.Add('0');
            return result;
        }
    }
}

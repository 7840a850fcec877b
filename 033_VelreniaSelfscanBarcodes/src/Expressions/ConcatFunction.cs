/*
 * Joins the values of any number of argument expressions, in argument order, into one character
 * list; with no arguments the result is empty.
 */
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes.Expressions
{
    internal sealed class ConcatFunction : FunctionExpression
    {
        public ConcatFunction(IReadOnlyList<IExpression> parameters)
            : base(parameters)
        {

        }

        protected override IReadOnlyList<char> Call(IReadOnlyList<char>[] parameterValues, EvaluationContext context)
        {
            // Totals the lengths first so the output list is allocated once at its final size.
            int numElements = 0;
            foreach (IList<char> list in parameterValues)
            {
                numElements += list.Count;
            }
            
            List<char> output = new List<char>(numElements);
            foreach (IList<char> list in parameterValues)
            {
                output.AddRange(list);
            }

            return output;
        }
    }
}

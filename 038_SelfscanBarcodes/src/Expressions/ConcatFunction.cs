/*
 * Joins the characters of all its arguments, in argument order, into one new list; it accepts any
 * number of arguments, and with none it yields an empty list.
 */
using System.Collections.Generic;

namespace Selfscan.Barcodes.Expressions
{
    /// <summary>
    /// Concatecates two or more strings to a single string.
    /// </summary>
    sealed class ConcatFunction : FunctionExpression
    {
        public ConcatFunction(IList<IExpression> parameters)
            : base(parameters)
        {
        }

        protected override IList<char> Call(IList<char>[] parameterValues, EvaluationContext context)
        {
            // The lengths are summed first so the result is allocated once at its final size, e.g.
            // "12" and "345" give a capacity of 5.
            int resultLength = 0;
            foreach (var param in parameterValues)
                resultLength += param.Count;
            
            List<char> result = new List<char>(resultLength);
            foreach (var param in parameterValues)
                result.AddRange(param);
            return result;
        }
    }
}

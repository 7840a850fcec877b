/*
 * Base for expressions that evaluate their argument expressions and then combine the character
 * results. Subclasses may fix an argument count and implement the combining Call, while this class
 * checks the count at construction and evaluates the arguments.
 */
using System;
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes.Expressions
{
    internal abstract class FunctionExpression : IExpression
    {
        public FunctionExpression(IReadOnlyList<IExpression> parameters)
        {
            Parameters = parameters;

            // Validate the number of parameters
            if (ParameterCount != null)
            {
                // A null ParameterCount, the default, accepts any number of arguments.
                if (ParameterCount != Parameters.Count)
                {
                    throw new FunctionExpressionException("Parameter count mismatch");
                }
            }
        }
        public IReadOnlyList<IExpression> Parameters { get; private set; }

        protected virtual int? ParameterCount
        {
            get { return null; }
        }

        public IReadOnlyList<char> Call(EvaluationContext context)
        {
            IReadOnlyList<char>[] parameterValues = new IReadOnlyList<char>[Parameters.Count];
            // Arguments are evaluated last to first; since ParseFunction writes into
            // context.Attributes, a later Parse argument has already run when an earlier
            // AttributeExpression argument reads.
            for (int ii = Parameters.Count - 1; ii >= 0; ii --)
            {
                parameterValues[ii] = Parameters[ii].Call(context);
            }

            return Call(parameterValues, context);
        }

        protected abstract IReadOnlyList<char> Call(IReadOnlyList<char>[] parameterValues, EvaluationContext context);
    }

    public sealed class FunctionExpressionException : Exception
    {
        public FunctionExpressionException(string message)
            : base(message)
        {

        }
    }
}

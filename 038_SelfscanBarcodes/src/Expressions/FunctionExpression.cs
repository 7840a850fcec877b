/*
 * Base for expressions that evaluate child expressions and pass their character lists to an
 * override. The constructor freezes a copy of the arguments and enforces the fixed count an
 * override may declare. Call evaluates every argument against the shared context, then hands the
 * results to the protected Call.
 */
using System;
using System.Collections.Generic;

namespace Selfscan.Barcodes.Expressions
{
    abstract class FunctionExpression : IExpression
    {
        protected abstract IList<char> Call(IList<char>[] parameterValues, EvaluationContext context);

        public FunctionExpression(IList<IExpression> parameters)
        {
            this.Parameters = new List<IExpression>(parameters).AsReadOnly();
            // ParameterCount is virtual and is read here, before the derived constructor body
            // runs, so overrides must return a constant.
            if (ParameterCount.HasValue)
            {
                if (ParameterCount.Value != Parameters.Count)
                    throw new FunctionExpressionException("Parameter count mismatch");
            }
        }

        public IList<IExpression> Parameters { get; private set; }

        public IList<char> Call(EvaluationContext context)
        {
            // call parameters from last to first
            IList<char>[] paramValues = new IList<char>[this.Parameters.Count];
            // Evaluated from last to first, so any change a later argument makes to the shared
            // context is already visible when earlier arguments run.
            for (int i = Parameters.Count - 1; i >= 0; i--)
            {
                paramValues[i] = this.Parameters[i].Call(context);
            }
            return this.Call(paramValues, context);
        }

        protected virtual int? ParameterCount
        {
            get
            {
                return null;
            }
        }
    }

    public sealed class FunctionExpressionException : Exception
    {
        public FunctionExpressionException(string message)
            : base(message)
        {
        }
    }
}

/*
 * Node of an expression tree, evaluated against a context to characters.
 */
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes.Expressions
{
    internal interface IExpression
    {
        IReadOnlyList<char> Call(EvaluationContext context);
    }
}

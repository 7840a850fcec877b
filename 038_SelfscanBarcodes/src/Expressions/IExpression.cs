using System.Collections.Generic;

namespace Selfscan.Barcodes.Expressions
{
    /// <summary>
    /// A part of a referrer or mask expression, evaluated to its characters.
    /// </summary>
    interface IExpression
    {
        IList<char> Call(EvaluationContext context);
    }
}

/*
 * Parses its one argument with the context's barcode parser, copies the parsed barcode's
 * attributes into the context, and yields the barcode's Referrer; without a parser or on a parse
 * failure the argument passes through unchanged.
 */
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes.Expressions
{
    internal sealed class ParseFunction : FunctionExpression
    {
        public ParseFunction(IReadOnlyList<IExpression> parameters)
            : base(parameters)
        {

        }

        protected override IReadOnlyList<char> Call(IReadOnlyList<char>[] parameterValues, EvaluationContext context)
        {
            IReadOnlyList<char> data = parameterValues[0];
            Barcode barcode;

            // Fallback to identity if the provided string is invalid
            if (context.BarcodeParser == null || !context.BarcodeParser.TryParse(BarcodeUtil.CharactersToString(data), out barcode))
            {
                return data;
            }

            // Add all attributes to the attribute collection
            foreach (string attributeName in barcode.AttributeNames)
            {
                for (int ii = 0; ii < barcode[attributeName].Count; ii++)
                {
                    // Inserting at index ii puts the parsed values, in order, ahead of those
                    // already held: existing [a] plus parsed [x, y] gives [x, y, a].
                    context.Attributes[attributeName].Insert(ii, barcode[attributeName][ii]);
                }
            }

            return barcode.Referrer.ToCharArray();
        }

        protected override int? ParameterCount
        {
            get { return 1; }
        }
    }
}

using System.Collections.Generic;

namespace Selfscan.Barcodes.Expressions
{
    sealed class ParseFunction : FunctionExpression
    {
        public ParseFunction(IList<IExpression> parameters)
            : base(parameters)
        {
        }

        protected override IList<char> Call(IList<char>[] parameterValues, EvaluationContext context)
        {
            IList<char> value = parameterValues[0];

            // no parser? no parse. no extraction. happens e.g. when the user chooses "PLU only" search mode
            Barcode innerBarcode;
            if (context.BarcodeParser == null || !context.BarcodeParser.TryParse(BarcodeUtil.CharactersToString(value), out innerBarcode))
                return value;

            // ok, add all attributes to current context for later evaluation, even if the inner expression(s) are evaluated later than this one
            foreach (var attributename in innerBarcode.Keys)
            {
                for (int i = 0; i < innerBarcode[attributename].Count; i++)
                {
                    context.Attributes[attributename].Insert(i, innerBarcode[attributename][i]);
                }
            }
            
            return new List<char>(innerBarcode.Referrer);
        }

        protected override int? ParameterCount
        {
            get
            {
                return 1;
            }
        }
    }
}

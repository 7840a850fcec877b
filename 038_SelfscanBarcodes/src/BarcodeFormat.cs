/*
 * Parses a pipe-separated barcode representation, made of a mask, optional fields and an optional
 * referrer, into a format object, then matches scanned identifiers against it and can rebuild a
 * barcode string from a barcode's values. The constructor splits the text and builds the mask,
 * priority, wildcards, field list and referrer expression. It also works out once whether the
 * format can generate strings. Parsing copies the characters under each non-digit mask character
 * into the context's identification values, fills and checks the fields, and evaluates the
 * referrer to get the barcode's string. Generation runs the other way: field values go into the
 * identification values and the mask, parsed as an expression, is evaluated.
 */
using Velrenia.Selfscan.Barcodes;
using Velrenia.Selfscan.Barcodes.ExternalData;
using Velrenia.Selfscan.Barcodes.FieldPatterns;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Selfscan.Attributes;
using Selfscan.Barcodes.Expressions;
using Selfscan.Barcodes.ExternalData;
using Selfscan.Barcodes.FieldPatterns;

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace Selfscan.Barcodes
{
    public abstract class BarcodeFormat
    {
        /// <summary>
        /// Built once in the constructor from the third segment, or from the mask itself when there
        /// is none. Evaluated at the end of every successful parse to produce the barcode string
        /// passed to SetValues.
        /// </summary>
        private readonly IExpression referrerExpression;

        /// <summary>
        /// Steps run in a fixed order: strip the '#' tail, split on '|', build the mask, the
        /// fields, then the referrer, and last the generation capability, which reads both Fields
        /// and Mask. Any malformed part throws BarcodeFormatException out of the constructor.
        /// </summary>
        internal BarcodeFormat(Type barcodeType, string representation)
        {
            if (null == representation)
            {
                throw new ArgumentNullException("representation");
            }

            BarcodeType = barcodeType;
            OriginalString = representation;

            StringSegment maskPart = StringSegment.CreateWithoutWhitespace(representation);
            StringSegment comment;
            // When a '#' is present only the text before it is kept, so everything from '#'
            // onwards never reaches the mask, fields or referrer.
            if (maskPart.ExcludeUntil('#', out comment))
            {
                maskPart = comment;
            }

            // The split ignores '|' inside quotes. Between one and three segments (mask, fields,
            // referrer) are accepted; a fourth throws.
            List<StringSegment> representationParts = new List<StringSegment>(maskPart.SplitOutsideQuotes('|'));
            if (representationParts.Count > 3)
            {
                throw new BarcodeFormatException("Too many pipe-separated segments");
            }

            BarcodePriority priority;
            BarcodeWildcards wildcards;
            // The stored Mask has the priority marker and the '*' wildcard already stripped, so
            // Mask.Length is the exact number of identifier characters the mask covers.
            Mask = CreateMask(representationParts[0], out priority, out wildcards).ToString();
            Priority = priority;
            MaskWildcards = wildcards;

            if (representationParts.Count > 1)
            {
                Fields = new List<BarcodeField>(CreateFields(representationParts[1])).AsReadOnly();
            }
            else
            {
                Fields = new List<BarcodeField>().AsReadOnly();
            }

            if (representationParts.Count > 2)
            {
                Referrer = representationParts[2].ToString();
                referrerExpression = CreateExpression(representationParts[2]);
            }
            else
            {
                // With no referrer the plain mask text is used as a ValueExpression. It is built
                // directly rather than through CreateExpression, so a trailing 'c' is not turned
                // into an AddChecksum call here.
                Referrer = Mask;
                referrerExpression = new ValueExpression(Mask);
            }

            // Must run after Fields and Mask are assigned, because it reads both.
            CanGenerateBarcodeString  = GetGenerateBarcodeCapability();
        }

        protected abstract Barcode CreateBarcode();

        public Type BarcodeType { get; private set; }

        public string OriginalString { get; private set; }

        public string Mask { get; private set; }

        public BarcodeWildcards MaskWildcards { get; private set; }

        public BarcodePriority Priority { get; private set; }

        public string Referrer { get; private set; }

        public IList<BarcodeField> Fields { get; private set; }

        /// <summary>
        /// Finds the BarcodeFormat&lt;T&gt; constructor that takes a single string and invokes it
        /// through reflection. Every exception is swallowed and turned into false with a null
        /// format. That covers a type that breaks the generic constraint, and a
        /// BarcodeFormatException, which arrives wrapped by Invoke.
        /// </summary>
        public static bool TryCreate(Type barcodeType, string representation, out BarcodeFormat format)
        {
            try
            {
                ConstructorInfo ci = (from ci1 in typeof(BarcodeFormat<>).MakeGenericType(barcodeType).GetConstructors()
                                       let parameters = ci1.GetParameters()
                                       where parameters.Length == 1 && parameters[0].ParameterType == typeof(string)
                                       select ci1).First();
                format = (BarcodeFormat)ci.Invoke(new object[]
                                             {
                                                 representation
                                             });
                return true;
            }
            catch (Exception ex)
            {
                format = null;
                return false;
            }
        }

        /// <summary>
        /// Recursive descent over a referrer or mask expression. The order of checks sets
        /// precedence: a trailing 'c' wraps everything else, then '+' concatenation, then a plain
        /// or quoted value, then a named function call. For example "A+Bc" becomes
        /// AddChecksum(Concat(Value A, Value B)).
        /// </summary>
        private IExpression CreateExpression(StringSegment expressionString)
        {
            // Any expression ending in 'c' is read as "append a checksum", even a bare value, so
            // "ABc" yields AddChecksum(Value "AB").
            if (expressionString.ExcludeLast('c'))
            {
                return new AddChecksumFunction(new List<IExpression>
                                                {
                                                    CreateExpression(expressionString)
                                                });
            }

            // The split ignores '+' inside quotes and brackets, so "Parse(A+B)" stays one part
            // here and is split again by the recursive call on its argument.
            List<StringSegment> additionParts = new List<StringSegment>(expressionString.SplitOutsideQuotesAndBrackets('+'));
            if (additionParts.Count > 1)
            {
                IList<IExpression> expressions = new List<IExpression>();
                foreach (StringSegment additionPart in additionParts)
                {
                    expressions.Add(CreateExpression(additionPart));
                }
                return new ConcatFunction(expressions);
            }

            StringSegment functionOrValueString = expressionString;
            StringSegment functionName;
            // No closing bracket means a literal. A quoted literal becomes a QuotedValueExpression
            // with the quotes removed; anything else is kept as raw text in a ValueExpression.
            if (!functionOrValueString.ExcludeLast(')'))
            {
                string value;
                if (functionOrValueString.TryUnquote(out value))
                {
                    return new QuotedValueExpression(value);
                }

                return new ValueExpression(functionOrValueString.ToString());
            }

            // After the ')' is removed, the text before '(' is the function name and the rest is
            // the argument list.
            if (!functionOrValueString.ExcludeUntil('(', out functionName))
            {
                throw new BarcodeFormatException("Missing opening bracket for referrer function: '" + functionOrValueString.ToString() + ")'");
            }

            string functionNameString = functionName.ToString();
            // Attribute is checked before the arguments are parsed: its argument text is handed
            // over unparsed, so commas or '+' in it are not treated as syntax.
            if (functionNameString.Equals("Attribute", StringComparison.OrdinalIgnoreCase))
            {
                return new AttributeExpression(functionOrValueString.ToString());
            }
            List<IExpression> arguments = new List<IExpression>();
            foreach (StringSegment argument in functionOrValueString.SplitOutsideQuotesAndBrackets(','))
            {
                arguments.Add(CreateExpression(argument));
            }
            if (functionNameString.Equals("Trim", StringComparison.OrdinalIgnoreCase))
            {
                return new TrimFunction(arguments);
            }
            if (functionNameString.Equals("Parse", StringComparison.OrdinalIgnoreCase))
            {
                return new ParseFunction(arguments);
            }
            if (functionNameString.Equals("Concat", StringComparison.OrdinalIgnoreCase))
            {
                return new ConcatFunction(arguments);
            }
            if (functionNameString.Equals("AddChecksum", StringComparison.OrdinalIgnoreCase))
            {
                return new AddChecksumFunction(arguments);
            }
            // Function names are matched case-insensitively; any name other than the five handled
            // here throws.
            throw new BarcodeFormatException("Unknown referrer function: '" + functionNameString + "'");
        }

        /// <summary>
        /// Suffix markers are removed from the end inward: first a priority '+' or '-', then a '*'.
        /// So "123PPP*+" gives High priority with a suffix wildcard, while "123PPP+*" would leave
        /// the '+' in the mask. A leading '*' is checked first and wins over a trailing one.
        /// </summary>
        private StringSegment CreateMask(StringSegment maskPart, out BarcodePriority priority, out BarcodeWildcards wildcards)
        {
            if (maskPart.ExcludeLast('+'))
            {
                priority = BarcodePriority.High;
            }
            else if (maskPart.ExcludeLast('-'))
            {
                priority = BarcodePriority.Low;
            }
            else
            {
                priority = BarcodePriority.Normal;
            }

            wildcards = BarcodeWildcards.None;
            if (maskPart.ExcludeFirst('*'))
            {
                wildcards = BarcodeWildcards.Prefix;
            }
            else if (maskPart.ExcludeLast('*'))
            {
                wildcards = BarcodeWildcards.Suffix;
            }

            return maskPart;
        }

        private IEnumerable<BarcodeField> CreateFields(StringSegment fieldsPart)
        {
            foreach (StringSegment fieldPart in fieldsPart.SplitOutsideQuotes(','))
            {
                yield return CreateField(fieldPart);
            }
        }

        /// <summary>
        /// Field syntax is "Name:Declaration=Pattern"; both the "Name:" and "=Pattern" parts are
        /// optional. The declaration is a source with optional "[decimals]" and a trailing '?' for
        /// optional.
        /// </summary>
        private BarcodeField CreateField(StringSegment fieldPart)
        {
            StringSegment name;
            // Without a ':' the name starts empty; it may still be filled from a one-character
            // source below.
            if (!fieldPart.ExcludeUntil(':', out name))
            {
                name = new StringSegment(string.Empty);
            }

            IFieldPattern fieldPattern;
            StringSegment declarationPart;
            // Text before '=' is the declaration and text after it is the pattern. Without '=' the
            // whole part is the declaration and the field gets NoPattern.
            if (fieldPart.ExcludeUntil('=', out declarationPart))
            {
                fieldPattern = CreateFieldPattern(fieldPart);
            }
            else
            {
                declarationPart = fieldPart;
                fieldPattern = new NoPattern();
            }

            int? decimals;
            bool optional;
            string source = CreateDeclaration(declarationPart, out decimals, out optional);
            // A bare one-character declaration with no name, such as "P", becomes a field named
            // "P" with no source, so it reads no identifier characters.
            if (source.Length == 1
                && name.Count == 0)
            {
                name = new StringSegment(source);
                source = string.Empty;
            }

            // Unnamed fields are forced optional. Their value is never stored as an attribute, so
            // they cannot make a parse fail for lack of a value.
            if (name.Count == 0)
            {
                optional = true;
            }

            // Checked after the forced-optional rule above, so an unnamed field with a pattern
            // that disallows optional values throws here.
            if (optional
                && !fieldPattern.AllowOptional)
            {
                throw new BarcodeFormatException("Field '" + source + "' is optional but has a pattern that does not allow optional values");
            }

            return new BarcodeField(name.ToString(), source, fieldPattern, decimals, optional);
        }

        /// <summary>
        /// Pattern kinds are tried in order: quoted text gives a fixed value; text with '*' or '?'
        /// gives a wildcard; otherwise split on '-'. One piece gives a fixed number if numeric,
        /// else a fixed value. Two numeric pieces give a range, e.g. "100-199"; anything else
        /// throws.
        /// </summary>
        private IFieldPattern CreateFieldPattern(StringSegment fieldPart)
        {
            string unquotedValue;
            if (fieldPart.TryUnquote(out unquotedValue))
            {
                return new FixedValuePattern(unquotedValue);
            }

            if (fieldPart.ContainsAny(new[]
            {
                '*',
                '?',
            }))
            {
                return new WildcardPattern(fieldPart.ToString());
            }

            List<StringSegment> rangeSegments = new List<StringSegment>(fieldPart.Split('-', true));
            switch (rangeSegments.Count)
            {
                case 1:
                    {
                        NumericString value;
                        if (NumericString.TryCreate(fieldPart, out value))
                        {
                            return new FixedNumberPattern(value);
                        }

                        return new FixedValuePattern(fieldPart.ToString());
                    }

                case 2:
                    {
                        NumericString start, end;
                        if (!NumericString.TryCreate(rangeSegments[0], out start)
                            || !NumericString.TryCreate(rangeSegments[1], out end))
                        {
                            throw new BarcodeFormatException("Invalid range field: '" + fieldPart.ToString() + "'");
                        }

                        return new RangePattern(start, end);
                    }

                default:
                    throw new BarcodeFormatException("Invalid range field: '" + fieldPart.ToString() + "'");
            }
        }

        /// <summary>
        /// The '?' must be the final character, after any "[n]": "P[2]?" gives source "P", decimals
        /// 2 and optional; "P?[2]" would not have its '?' removed. Decimals must parse as an Int32
        /// or the format is rejected.
        /// </summary>
        private string CreateDeclaration(StringSegment declarationPart, out int? decimals, out bool optional)
        {
            optional = declarationPart.ExcludeLast('?');
            if (!declarationPart.ExcludeLast(']'))
            {
                decimals = null;
                return declarationPart.ToString();
            }
            StringSegment source;
            if (!declarationPart.ExcludeUntil('[', out source))
            {
                throw new BarcodeFormatException("Illegal characters in field name");
            }
            string decimalsString = declarationPart.ToString();
            int value;
            if (!Int32.TryParse(decimalsString, out value))
            {
                throw new BarcodeFormatException("The value '" + decimalsString + "' is not a valid value for decimals");
            }
            decimals = value;

            return source.ToString();
        }

        /// <summary>
        /// Regex view of the raw representation: Mask and Fields can hold no '|', and Referrer
        /// takes everything after the second '|'. A group that is not matched yields an empty
        /// string.
        /// </summary>
        private static bool TryGetParts(string representation, out string mask, out string fields, out string referrer)
        {
            string pattern = @"^(?<Mask>[^|]*)(\|(?<Fields>[^|]*)(\|(?<Referrer>.*))?)?$";
            Match match = Regex.Match(representation, pattern);
            mask = match.Groups["Mask"].Value;
            fields = match.Groups["Fields"].Value;
            referrer = match.Groups["Referrer"].Value;
            return match.Success;
        }

        /// <summary>
        /// Bad idea! All (useful) stuff is in the mask!
        /// </summary>
        [Obsolete]
        private static string ReplaceBracketsWithColon(string representation)
        {
            string mask;
            string fields;
            string referrer;
            if (!TryGetParts(representation, out mask, out fields, out referrer))
            {
                return representation;
            }
            if (string.IsNullOrEmpty(fields))
            {
                return representation;
            }

            // Rewrites each "X(Name)" in the fields part to "X:Name"; the mask and referrer are
            // left as they were.
            fields = Regex.Replace(fields, @"(?<Indicator>[A-z])\((?<Name>[^)]+)\)", "${Indicator}:${Name}");
            StringBuilder result = new StringBuilder();
            result.Append(mask);
            result.Append('|');
            result.Append(fields);
            if (!string.IsNullOrEmpty(referrer))
            {
                result.Append('|');
                result.Append(referrer);
            }
            return result.ToString();
        }

        /// <summary>
        /// Liquitation barcodes with EmbeddedBarcode use as referrer barcode string up till the first dot, eg.
        /// NonStock|Attribute(NonStock)|EmbeddedBarcode. Be sure to wrap value in Parse to avoid converting "001234" to 1234!
        /// </summary>
        [Obsolete]
        private static string FixLiquidationReferrer(string representation)
        {
            string mask;
            string fields;
            string referrer;
            if (!TryGetParts(representation, out mask, out fields, out referrer))
            {
                return representation;
            }
            if (string.IsNullOrEmpty(fields))
            {
                return representation;
            }

            if (string.IsNullOrEmpty(referrer))
            {
                return representation;
            }

            if (fields.IndexOf("EmbeddedBarcode") < 0
                && fields.IndexOf("RefBarcode") < 0)
            {
                return representation;
            }
            // Only reached when there are fields, a referrer, and a field text mentioning
            // EmbeddedBarcode or RefBarcode; otherwise the input is returned as given.
            referrer = "Parse(" + referrer + ")";

            StringBuilder result = new StringBuilder();
            result.Append(mask);
            result.Append('|');
            result.Append(fields);
            result.Append('|');
            result.Append(referrer);

            return result.ToString();
        }

        /// <summary>
        /// Use while converting code to new format!
        /// </summary>
        [Obsolete("Rewrite barcodes so compatibilityMode is no longer required.")]
        public static bool TryCreate(Type barcodeType, string representation, bool compatibilityMode, out BarcodeFormat format)
        {
            // In compatibility mode the text is rewritten before parsing, bracket fields first and
            // then the referrer fix, and the fields are adjusted after a successful create.
            if (!compatibilityMode)
            {
                return TryCreate(barcodeType, representation, out format);
            }

            // Remove brackets and replace with colon
            representation = ReplaceBracketsWithColon(representation);

            // Fix liquidation barcode referrer
            representation = FixLiquidationReferrer(representation);

            if (!TryCreate(barcodeType, representation, out format))
            {
                return false;
            }

            // Remove indicators not present in mask
            RemoveIndicatorsNotInMask(format);

            return true;
        }

        /// <summary>
        /// Replaces each field whose one-character source is not a mask character with an unnamed,
        /// optional field. The old name becomes the new source, so the value is then looked up as
        /// external data rather than from identifier characters.
        /// </summary>
        private static void RemoveIndicatorsNotInMask(BarcodeFormat format)
        {
            List<BarcodeField> newValue = new List<BarcodeField>(format.Fields);
            for (int i = 0; i < newValue.Count; i++)
            {
                BarcodeField field = newValue[i];
                if (!string.IsNullOrEmpty(field.Source)
                    && field.Source.Length == 1
                    && format.Mask.IndexOf(field.Source[0]) < 0)
                {
                    newValue[i] = new BarcodeField(string.Empty, field.Name, field.Pattern, field.Decimals, true);
                }
            }
            // Fields is reassigned after construction, and CanGenerateBarcodeString is not
            // computed again.
            format.Fields = newValue.AsReadOnly();
        }

        /// <summary>
        /// Splits an AIM prefix of the form "]" plus symbology plus modifier: "]E0123" gives 'E',
        /// '0' and "123". Input shorter than three characters or not starting with ']' gets
        /// symbology 'X', modifier '0', and is returned unchanged.
        /// </summary>
        public static string GetAimType(string aimData, out char symbology, out char modifier)
        {
            if (aimData.Length < 3 || !aimData.StartsWith("]"))
            {
                symbology = 'X';
                modifier = '0';
                return aimData;
            }
            symbology = aimData[1];
            modifier = aimData[2];
            return aimData.Substring(3);
        }

        [Obsolete("Create a BarcodeParser and call TryParse on it instead.")]
        public bool TryParse(string originalString, out Barcode barcode)
        {
            // Runs the same GS1 and identifier extraction as BarcodeParser, but with no parser
            // instance in the context.
            AimBarcode aimBarcode = new AimBarcode(originalString);
            string identifier;
            IExternalData externalData = BarcodeParser.GetExternalData(aimBarcode, out identifier);
            return TryParse(null, identifier, externalData, aimBarcode, out barcode);
        }

        /// <summary>
        /// Builds the parse context by splitting the identifier into the part the mask covers and
        /// the wildcard remainder. Identifiers shorter than the mask are rejected up front so the
        /// substring arithmetic below cannot go negative.
        /// </summary>
        internal bool TryParse(BarcodeParser barcodeParser, string identifier, IExternalData externalData, AimBarcode scanData, out Barcode barcode)
        {
            if (identifier.Length < Mask.Length)
            {
                barcode = null;
                return false;
            }

            ParseContext context;
            switch (MaskWildcards)
            {
                case BarcodeWildcards.Prefix:
                    // Prefix wildcard: the mask covers the last Mask.Length characters. For
                    // example "99123456" with a six-character mask gives prefixLength 2, barcode
                    // "123456" and remainder "99".
                    int prefixLength = identifier.Length - Mask.Length;
                    context = new ParseContext(barcodeParser, externalData, scanData, new StringSegment(identifier, prefixLength), new StringSegment(identifier, 0, prefixLength));
                    break;

                case BarcodeWildcards.Suffix:
                    // Suffix wildcard: the mask covers the first Mask.Length characters and the
                    // rest becomes the remainder.
                    context = new ParseContext(barcodeParser, externalData, scanData, new StringSegment(identifier, 0, Mask.Length), new StringSegment(identifier, Mask.Length));
                    break;

                default:
                    // No wildcard: the whole identifier must match, so a longer identifier is
                    // rejected by the length check in the private overload.
                    context = new ParseContext(barcodeParser, externalData, scanData, new StringSegment(identifier), new StringSegment(string.Empty));
                    break;
            }

            return TryParse(context, out barcode);
        }

        /// <summary>
        /// Steps run in order: exact length, check digit, fixed digits, identification values,
        /// fields in declaration order (each may set attributes), then the referrer. Any failed
        /// step returns false with a null barcode.
        /// </summary>
        private bool TryParse(ParseContext context, out Barcode barcode)
        {
            StringSegment barcodeCharacters = context.Barcode;
            if (barcodeCharacters.Count != Mask.Length)
            {
                barcode = null;
                return false;
            }

            // The check digit is verified only when the mask ends in 'c' and the scanned last
            // character is not a literal 'c'.
            if (Mask.Length > 0
                && Mask[Mask.Length - 1] == 'c'
                && barcodeCharacters[barcodeCharacters.Count - 1] != 'c'
                && !TryVerifyCheckDigit(context, barcodeCharacters))
            {
                barcode = null;
                return false;
            }

            IDictionary<char, List<char>> maskValues;
            // The mask positions must match first, because the fields below read their characters
            // from the identification values filled here.
            if (!BarcodeMatchesMask(barcodeCharacters, out maskValues))
            {
                barcode = null;
                return false;
            }
            foreach (KeyValuePair<char, List<char>> maskValue in maskValues)
            {
                context.IdentificationValues[maskValue.Key] = new StringSegment(maskValue.Value);
            }

            // The wildcard remainder is exposed to fields and expressions under the '*' key.
            if (MaskWildcards != BarcodeWildcards.None)
            {
                context.IdentificationValues['*'] = context.Remainder;
            }

            foreach (BarcodeField field in Fields)
            {
                string value;
                if (!TryGetFieldValue(field, context, out value))
                {
                    barcode = null;
                    return false;
                }

                // A missing value fails only required fields; optional fields carry on with null.
                if (value == null
                    && !field.Optional)
                {
                    barcode = null;
                    return false;
                }

                // IsMatch may rewrite the value through its out parameter; a mismatch is tolerated
                // for optional fields.
                if (!field.Pattern.IsMatch(value, out value)
                    && !field.Optional)
                {
                    barcode = null;
                    return false;
                }

                if (value != null)
                {
                    // With decimals the value must be numeric and is passed through
                    // DecimalShiftRight by that many places; a non-numeric value fails the whole
                    // parse.
                    if (field.Decimals != null)
                    {
                        NumericString numericValue;
                        if (!NumericString.TryCreate(value, out numericValue))
                        {
                            barcode = null;
                            return false;
                        }

                        numericValue.DecimalShiftRight(field.Decimals.Value);
                        value = numericValue.ToString();
                    }

                    if (!string.IsNullOrEmpty(field.Name))
                    {
                        context.Attributes.SetValue(field.Name, value);
                    }
                }
            }
            IList<char> resultCharacters;
            try
            {
                // Only BarcodeParseException is turned into a failed parse; other exceptions from
                // the expression or from SetValues propagate.
                resultCharacters = referrerExpression.Call(context);
                barcode = CreateBarcode();
                barcode.SetValues(context.ScanData, BarcodeUtil.CharactersToString(resultCharacters), context.Attributes);
                return true;
            }
            catch (BarcodeParseException)
            {
                barcode = null;
                return false;
            }
        }

        /// <summary>
        /// Computes the check digit over every character except the last and compares it with the
        /// last one. For symbology 'X' with modifier 'E' the digit is computed over a UPC-A
        /// conversion of the barcode instead, and a failed conversion means a mismatch.
        /// </summary>
        private static bool TryVerifyCheckDigit(ParseContext context, StringSegment barcodeCharacters)
        {
            char calculatedCheckDigit = '0';

            // UPC-E barcodes needs special treatment, convert to UPC-A and compute check digit.
            // Strange, but correct according to http://en.wikipedia.org/wiki/Universal_Product_Code#UPC-E
            string barcodeString;
            if (context.ScanData.Symbology == 'X'
                && context.ScanData.Modifier == 'E')
            {
                if (!BarcodeConverter.TryConvertUPCEtoUPCA(context.Barcode.ToString(), out barcodeString)
                    || !BarcodeUtil.TryComputeCheckDigit(barcodeString.ToCharArray(), 0, barcodeString.Length - 1, out calculatedCheckDigit))
                {
                    return false;
                }
            }
            else if (!BarcodeUtil.TryComputeCheckDigit(barcodeCharacters, 0, barcodeCharacters.Count - 1, out calculatedCheckDigit))
            {
                return false;
            }

            return barcodeCharacters[barcodeCharacters.Count - 1] == calculatedCheckDigit;
        }

        /// <summary>
        /// Digit mask characters must equal the scanned character. Every other mask character
        /// collects its scanned characters in order, so mask "20PPPPc" on "2012345" gives P =
        /// "1234" and c = "5". Repeated letters need not be adjacent.
        /// </summary>
        private bool BarcodeMatchesMask(StringSegment barcodeCharacters, out IDictionary<char,List<char>> maskValues)
        {
            maskValues = new Dictionary<char, List<char>>();
            for (int barcodeIndex = 0; barcodeIndex < Mask.Length; barcodeIndex++)
            {
                char chMask = Mask[barcodeIndex];
                if (char.IsNumber(chMask))
                {
                    if (chMask != barcodeCharacters[barcodeIndex])
                    {
                        return false;
                    }
                }
                else
                {
                    List<char> maskValue;
                    if (!maskValues.TryGetValue(chMask, out maskValue))
                    {
                        maskValue = new List<char>(1);
                        maskValues[chMask] = maskValue;
                    }
                    maskValue.Add(barcodeCharacters[barcodeIndex]);
                }
            }

            return true;
        }

        /// <summary>
        /// Every path returns true; a missing value is reported as a null output, and the caller
        /// decides whether that is fatal. A one-character source reads identification values; a
        /// longer source is asked of the external data, together with the field name.
        /// </summary>
        private static bool TryGetFieldValue(BarcodeField field, ParseContext context, out string value)
        {
            if (string.IsNullOrEmpty(field.Source))
            {
                // Pattern only field
                value = null;
                return true;
            }

            StringSegment characters;
            if (field.Source.Length == 1)
            {
                if (!context.IdentificationValues.TryGetValue(field.Source[0], out characters))
                {
                    value = null;
                    return true;
                }

                value = characters.ToString();
                return true;
            }

            string output;
            if (!context.ExternalData.TryGetFieldValue(field.Source, field.Name, out output))
            {
                value = null;
                return true;
            }

            value = output;
            return true;
        }

        public bool CanGenerateBarcodeString
        {
            get;
            private set;
        }

        /// <summary>
        /// Generation is possible only if each non-digit mask character except a final 'c' is fed
        /// by a field with that one-character source. Each unnamed such field must also yield a
        /// default from its pattern. For example mask "20PPPPc" needs a field with source 'P'.
        /// </summary>
        private bool GetGenerateBarcodeCapability()
        {
            List<char> validChars = new List<char>();

            foreach (BarcodeField field in Fields)
            {
                if (!string.IsNullOrEmpty(field.Source)
                    && field.Source.Length == 1)
                {
                    // Must be able to produce useful value!
                    string defaultValue;
                    if (string.IsNullOrEmpty(field.Name)
                        && !field.Pattern.IsMatch(null, out defaultValue))
                    {
                        return false;
                    }
                    validChars.Add(field.Source[0]);
                }
            }
            for (int i = 0; i < Mask.Length; i++)
            {
                char ch = Mask[i];
                if (!char.IsNumber(ch) && !validChars.Contains(ch))
                {
                    // A final 'c' is allowed without a field, because the mask expression computes
                    // it through AddChecksum.
                    if (ch == 'c' && i == Mask.Length - 1)
                    {
                        // Check-sums are computed
                        continue;
                    }

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reverses parsing: the barcode's values become attributes, each one-character-source
        /// field puts its value under its mask character, and the mask is evaluated as an
        /// expression. It returns false if a value is missing, a decimal field is non-numeric, or a
        /// value does not fit.
        /// </summary>
        public bool TryGenerateBarcodeString(Barcode barcode, out string generated)
        {
            if (!CanGenerateBarcodeString)
            {
                generated = null;
                return false;
            }

            // No parser and an empty remainder: generation uses no parser instance and starts with
            // no wildcard text.
            EvaluationContext context = new EvaluationContext(null, new StringSegment(string.Empty));
            context.Attributes.AddCollection(barcode);
            foreach (KeyValuePair<string, string> value in barcode.GetValues())
            {
                context.Attributes.SetValue(value.Key, value.Value);
            }

            List<char> requiredIdentifiers = new List<char>();
            foreach (BarcodeField field in Fields)
            {
                if (string.IsNullOrEmpty(field.Source)
                    || field.Source.Length != 1)
                {
                    continue;
                }

                char indicator = field.Source[0];
                requiredIdentifiers.Add(indicator);

                string value;
                // Unnamed fields take their pattern's default value; named fields must find their
                // value among the barcode's attributes.
                if (string.IsNullOrEmpty(field.Name))
                {
                    // Get default value from pattern
                    if (!field.Pattern.IsMatch(null, out value))
                    {
                        generated = null;
                        return false;
                    }
                }
                else if (!context.Attributes.TryGetValue(field.Name, out value))
                {
                    generated = null;
                    return false;
                }

                NumericString numeric;
                if (NumericString.TryCreate(value, out numeric))
                {
                    if (field.Decimals != null)
                    {
                        // Negative decimals undo the shift that parsing applied, so a value stored
                        // with [2] is scaled back to the digits that appear in the barcode.
                        numeric.DecimalShiftRight(-field.Decimals.Value);
                    }

                    value = numeric.ToString();
                }
                else if (field.Decimals != null)
                {
                    generated = null;
                    return false;
                }

                context.IdentificationValues[indicator] = new StringSegment(value);
            }

            // The mask is parsed with CreateExpression, so a trailing 'c' becomes AddChecksum over
            // the rest of the mask.
            IExpression expression = CreateExpression(new StringSegment(Mask));
            generated = BarcodeUtil.CharactersToString(expression.Call(context));

            StringSegment wildcardCharacters;
            // Wildcard text, if any field supplied it, is placed before or after the generated
            // part to match the mask's wildcard side.
            if (context.IdentificationValues.TryGetValue('*', out wildcardCharacters))
            {
                switch (MaskWildcards)
                {
                    case BarcodeWildcards.Prefix:
                        generated = wildcardCharacters.ToString() + generated;
                        // Mark as processed, so it is not considered "left over"
                        context.IdentificationValues['*'].ExcludeAll();
                        break;

                    case BarcodeWildcards.Suffix:
                        generated = generated + wildcardCharacters.ToString();
                        // Mark as processed, so it is not considered "left over"
                        context.IdentificationValues['*'].ExcludeAll();
                        break;

                    default:
                        // This should never happen!
                        generated = null;
                        return false;
                }
            }

            // Any input we didn't handle this way?
            foreach (char indicator in requiredIdentifiers)
            {
                StringSegment segment;
                // Any indicator whose segment still holds characters other than '0' after
                // evaluation makes generation fail; leftover zeros are accepted.
                if (!context.IdentificationValues.TryGetValue(indicator, out segment))
                {
                    generated = null;
                    return false;
                }
                string str = segment.ToString();
                if (str.TrimStart('0').Length > 0)
                {
                    generated = null;
                    return false;
                }
            }

            return true;
        }
    }
}

/*
 * Turns a text specification of the form mask|fields|referrer into a mask, field definitions and a
 * referrer expression, all fixed in the constructor. Parsing goes from the internal TryParse,
 * which splits the identifier into barcode part and wildcard remainder, to the private TryParse:
 * it verifies a trailing check digit, matches the mask, resolves each field from mask values or
 * external data, evaluates the referrer and fills a barcode from CreateBarcode.
 * TryGenerateBarcodeString runs the other way, writing attribute values back into mask variables
 * and evaluating the mask as an expression.
 */
using NumericString = Selfscan.Barcodes.NumericString;
using Selfscan.Barcodes.FieldPatterns;
using System;
using System.Collections.Generic;
using System.Reflection;
using Velrenia.Barcodes.Aim;
using Velrenia.Selfscan.Barcodes.Expressions;
using Velrenia.Selfscan.Barcodes.ExternalData;
using Velrenia.Selfscan.Barcodes.FieldPatterns;

namespace Velrenia.Selfscan.Barcodes
{
	public abstract class BarcodeFormat
	{
		/// <summary>
		/// Built once in the constructor and evaluated on every successful parse to produce the
		/// barcode's Referrer; without a referrer segment it is the mask as a plain value.
		/// </summary>
		private readonly IExpression referrerExpression;
		/// <summary>
		/// Supplies the concrete Barcode instance that the private TryParse fills through
		/// SetValues.
		/// </summary>
		protected abstract Barcode CreateBarcode();
		/// <summary>
		/// Example: "2ppppc+ | p:price[2] # note" loses its whitespace and the text from '#' on,
		/// giving mask "2ppppc" with High priority and one field. The StringSegment calls used here
		/// behave as: ExcludeUntil hands the text before the character to the out argument and
		/// leaves what follows in the segment.
		/// </summary>
		internal BarcodeFormat(Type barcodeType, string representation)
		{
			if (representation == null) throw new ArgumentNullException("representation");
			BarcodeType = barcodeType;
			OriginalString = representation;
			var representationSegment = StringSegment.CreateWithoutWhitespace(representation);
			StringSegment segmentBeforeHash;
			if(representationSegment.ExcludeUntil('#', out segmentBeforeHash))
			{ // Only the part before the hash(#) is used
				representationSegment = segmentBeforeHash;
			}
			var representationParts = new List<StringSegment>(representationSegment.SplitOutsideQuotes('|'));
			// Maskpart|FieldValues|Referrer
			if (representationParts.Count > 3)
				throw new BarcodeFormatException("Too many pipe-separated segments");
			{ // Mask segment
				BarcodePriority priority;
				BarcodeWildcards wildcards;
				Mask = CreateMask(representationParts[0], out priority, out wildcards).ToString();
				Priority = priority;
				MaskWildcards = wildcards;
			}
			if (representationParts.Count > 1)
			{ // FieldValues segment
				Fields = new List<BarcodeField>(CreateFields(representationParts[1]));
			}
			else
			{
				Fields = new BarcodeField[0];
			}
			// Runs after Fields is built so that a single-character source naming a letter absent
			// from the mask fails at construction instead of never matching.
			ValidateFields(Mask, Fields);
			if (representationParts.Count > 2)
			{ // Referrerpart
				Referrer = representationParts[2].ToString();
				referrerExpression = CreateExpression(representationParts[2]);
			}
			else
			{
				Referrer = Mask;
				referrerExpression = new ValueExpression(Mask);
			}
			// Computed once because Mask and Fields do not change after construction.
			CanGenerateBarcodeString = GetGenerateBarcodeCapability();
		}
		private void ValidateFields(string mask, IEnumerable<BarcodeField> fields)
		{
			foreach (var field in fields)
			{
				// Only single-character sources are checked; empty sources, the '*' remainder and
				// multi-character external sources pass.
				if (field.Source != null && field.Source.Length == 1 && field.Source[0] != '*' && mask.IndexOf(field.Source[0]) < 0)
					throw new BarcodeFormatException("No corresponding mask value found for field '" + field.Source + "'");
			}
		}
		public Type BarcodeType { get; private set; }
		public string OriginalString { get; private set; }
		public string Mask { get; private set; }
		public BarcodeWildcards MaskWildcards { get; private set; }
		public BarcodePriority Priority { get; private set; }
		public string Referrer { get; private set; }
		public IReadOnlyList<BarcodeField> Fields { get; private set; }
		/// <summary>
		/// Looks reflectively for the public constructor taking one string on
		/// BarcodeFormat&lt;barcodeType&gt;. Any exception, such as a type that breaks the generic
		/// constraints or an invalid representation thrown through Invoke, becomes false.
		/// </summary>
		public static bool TryCreate(Type barcodeType, string representation, out BarcodeFormat format)
		{
			try
			{
				foreach (var constructor in typeof(BarcodeFormat<>).MakeGenericType(barcodeType).GetTypeInfo().DeclaredConstructors)
				{
					if (constructor.IsStatic || !constructor.IsPublic) continue;
					var parameterInfos = constructor.GetParameters();
					if (parameterInfos.Length != 1 || parameterInfos[0].ParameterType != typeof (string)) continue;
					format = (BarcodeFormat) constructor.Invoke(new object[] {representation});
					return true;
				}
				format = null;
				return false;
			}
			catch (Exception)
			{
				format = null;
				return false;
			}
		}
		/// <summary>
		/// Grammar is tried in a fixed order: trailing 'c' (checksum), then '+' concatenation, then
		/// quoted or plain text, then a Name(arguments) function.
		/// </summary>
		private IExpression CreateExpression(StringSegment expressionString)
		{
			if (expressionString.ExcludeLast('c'))
				return new AddChecksumFunction(new List<IExpression> {CreateExpression(expressionString)});
			{ // Testing for concatenations, i.e. left + right
				// Splitting ignores '+' inside quotes and brackets, so "Trim(a+b)" stays one part.
				var leftRightConcats = new List<StringSegment>(expressionString.SplitOutsideQuotesAndBrackets('+'));
				if (leftRightConcats.Count > 1)
				{
					var concatArguments = new List<IExpression>();
					foreach (var leftRightConcat in leftRightConcats)
					{
						concatArguments.Add(CreateExpression(leftRightConcat));
					}
					return new ConcatFunction(concatArguments);
				}
			} // No concatenations, so it's either a function or static string
			{
				// Anything not ending in ')' is a literal: a quoted string keeps its unquoted
				// content, otherwise the raw text is used.
				if (expressionString.ExcludeLast(')') == false)
				{ // Not a function, so simple string
					string quoted;
					if(expressionString.TryUnquote(out quoted))
					{
						return new QuotedValueExpression(quoted);
					}
					return new ValueExpression(expressionString.ToString());
				}
				StringSegment beforeBracketSegment;
				if (!expressionString.ExcludeUntil('(', out beforeBracketSegment))
					throw new BarcodeFormatException("Missing opening bracket for referrer function: '" + expressionString + ")'");
				var functionName = beforeBracketSegment.ToString();
				// The Attribute function receives its argument text unparsed, unlike the other
				// functions whose arguments are parsed recursively.
				if (functionName.Equals("Attribute", StringComparison.OrdinalIgnoreCase))
				{
					return new AttributeExpression(expressionString.ToString());
				}
				var functionArguments = new List<IExpression>();
				// Arguments are split on commas outside quotes and brackets and each is parsed by
				// this same method, so functions can nest.
				foreach (var functionArgument in expressionString.SplitOutsideQuotesAndBrackets(','))
				{
					functionArguments.Add(CreateExpression(functionArgument));
				}
				if (functionName.Equals("Trim", StringComparison.OrdinalIgnoreCase))
					return new TrimFunction(functionArguments);
				if (functionName.Equals("Parse", StringComparison.OrdinalIgnoreCase))
					return new ParseFunction(functionArguments);
				if (functionName.Equals("Concat", StringComparison.OrdinalIgnoreCase))
					return new ConcatFunction(functionArguments);
				if (functionName.Equals("AddChecksum", StringComparison.OrdinalIgnoreCase))
					return new AddChecksumFunction(functionArguments);
				// Function names are compared case-insensitively; an unknown name fails the whole
				// format.
				throw new BarcodeFormatException("Unknown referrer function: '" + functionName + "'");
			}
		}
		/// <summary>
		/// The priority suffix is stripped before the wildcard suffix, so "12pp*+" gives a Suffix
		/// wildcard with High priority, while in "12pp+*" the '*' is removed as the suffix wildcard
		/// and '+' stays in the mask with Normal priority.
		/// </summary>
		private StringSegment CreateMask(StringSegment maskPart, out BarcodePriority priority, out BarcodeWildcards wildcards)
		{
			if (maskPart.ExcludeLast('+'))
			{ // Highest priority if '+' postfix
				priority = BarcodePriority.High;
			}
			else if (maskPart.ExcludeLast('-'))
			{ // Lower priority if '-' postfix
				priority = BarcodePriority.Low;
			}
			else
			{
				priority = BarcodePriority.Normal;
			}
			wildcards = BarcodeWildcards.None;
			// Only one wildcard side is taken: in "*12pp*" the leading '*' wins and the trailing
			// '*' remains part of the mask.
			if (maskPart.ExcludeFirst('*'))
			{ // '*' prefix?
				wildcards = BarcodeWildcards.Prefix;
			}
			else if (maskPart.ExcludeLast('*'))
			{ // '*' postfix?
				wildcards = BarcodeWildcards.Suffix;
			}
			return maskPart;
		}
		private IEnumerable<BarcodeField> CreateFields(StringSegment fieldsPart)
		{
			foreach (var fieldPart in fieldsPart.SplitOutsideQuotes(','))
			{
				yield return CreateField(fieldPart);
			}
		}
		/// <summary>
		/// Field syntax is source:declaration=pattern, where the source and the pattern are both
		/// optional; for example "p:price[2]" has source "p", name "price", two decimals and no
		/// pattern.
		/// </summary>
		private BarcodeField CreateField(StringSegment fieldPart)
		{
			StringSegment source;
			if (!fieldPart.ExcludeUntil(':', out source))
			{ // No source colon, source is internal
				source = new StringSegment(string.Empty);
			}
			IFieldPattern fieldPattern;
			StringSegment declaration;
			if (fieldPart.ExcludeUntil('=', out declaration))
			{ // Contains fixed value pattern
				fieldPattern = CreateFieldPattern(fieldPart);
			}
			else
			{ // No '=' character, so no pattern, just declaration
				declaration = fieldPart;
				fieldPattern = new NoPattern();
			}
			int? fixedDecimals;
			bool optional;
			var name = CreateDeclaration(declaration, out fixedDecimals, out optional);
			// A one-letter declaration without a source is treated as the mask letter itself with
			// no attribute name, so "x=5" only constrains mask value x to 5.
			if (name.Length == 1 && source.Count == 0)
			{
				source = new StringSegment(name);
				name = string.Empty;
			}
			// Fields without a source never get a value in TryGetFieldValue, so they are forced
			// optional; the pattern must then accept a missing value or construction throws.
			if (source.Count == 0)
				optional = true;
			if (optional && !fieldPattern.AllowOptional)
				throw new BarcodeFormatException("Field '" + name + "' is optional but has a pattern that does not allow optional values");
			return new BarcodeField(source.ToString(), name, fieldPattern, fixedDecimals, optional);
		}
		/// <summary>
		/// Order matters: a quoted value is always fixed text, '*' or '?' make a wildcard,
		/// otherwise hyphens decide between a single value (numeric if it parses) and a numeric
		/// range; "10-20" becomes a RangePattern and "1-2-3" throws.
		/// </summary>
		private IFieldPattern CreateFieldPattern(StringSegment fieldPart)
		{
			string quoted;
			if (fieldPart.TryUnquote(out quoted))
				return new FixedValuePattern(quoted);
			if (fieldPart.ContainsAny('*', '?'))
				return new WildcardPattern(fieldPart.ToString());
			var betweenHyphens = new List<StringSegment>(fieldPart.Split('-', true));
			switch (betweenHyphens.Count)
			{
				case 1:
					NumericString fixedNumber;
					if(NumericString.TryCreate(fieldPart, out fixedNumber))
						return new FixedNumberPattern(fixedNumber);
					return new FixedValuePattern(fieldPart.ToString());
				case 2:
					NumericString rangeFrom;
					NumericString rangeTo;
					if(!NumericString.TryCreate(betweenHyphens[0], out rangeFrom) || !NumericString.TryCreate(betweenHyphens[1], out rangeTo))
						throw new BarcodeFormatException("Invalid range field: '" + fieldPart + "'");
					return new RangePattern(rangeFrom, rangeTo);
				default:
					throw new BarcodeFormatException("Invalid range field: '" + fieldPart + "'");
			}
		}
		/// <summary>
		/// Declaration syntax is name[decimals]? with '?' stripped first, so the optional marker
		/// must come after the brackets; "price[2]?" gives name "price", decimals 2, optional.
		/// </summary>
		private string CreateDeclaration(StringSegment declarationPart, out int? decimals, out bool optional)
		{
			optional = declarationPart.ExcludeLast('?');
			if (declarationPart.ExcludeLast(']'))
			{
				StringSegment nameSegment;
				if (!declarationPart.ExcludeUntil('[', out nameSegment))
					throw new BarcodeFormatException("Illegal characters in field name");
				var decimalString = declarationPart.ToString();
				int decimalValue;
				if (!int.TryParse(decimalString, out decimalValue))
					throw new BarcodeFormatException("The value '" + decimalString + "' is not a valid value for decimals");
				decimals = decimalValue;
				return nameSegment.ToString();
			}
			decimals = null;
			return declarationPart.ToString();
		}
		/// <summary>
		/// The identifier must be at least as long as the mask. Example with mask "12pppp" (a
		/// leading '*' having been stripped) and identifier "9912pppp"-length text: index 2, the
		/// last six characters are matched against the mask and the first two become the remainder.
		/// With a suffix wildcard the first six are matched and the rest is the remainder; without
		/// wildcards the whole identifier must match and the remainder is empty.
		/// </summary>
		internal bool TryParse(IBarcodeParser barcodeParser, string identifier, IExternalData externalData, AimBarcode scanData, out Barcode barcode)
		{
			if (identifier.Length < Mask.Length)
			{
				barcode = null;
				return false;
			}
			ParseContext parseContext;
			switch (MaskWildcards)
			{
				case BarcodeWildcards.Prefix:
					var index = identifier.Length - Mask.Length;
					parseContext = new ParseContext(barcodeParser, externalData, scanData, new StringSegment(identifier, index),
						new StringSegment(identifier, 0, index));
					break;
				case BarcodeWildcards.Suffix:
					parseContext = new ParseContext(barcodeParser, externalData, scanData,
						new StringSegment(identifier, 0, Mask.Length), new StringSegment(identifier, Mask.Length));
					break;
				default:
					parseContext = new ParseContext(barcodeParser, externalData, scanData, new StringSegment(identifier), new StringSegment(string.Empty));
					break;
			}
			return TryParse(parseContext, out barcode);
		}
		private bool TryParse(ParseContext context, out Barcode barcode)
		{
			var barcodeCharacters = context.Barcode;
			// Without a wildcard this is where identifiers longer than the mask are rejected.
			if (barcodeCharacters.Count != Mask.Length)
			{ // Exact length
				barcode = null;
				return false;
			}
			IDictionary<char, List<char>> maskValues;
			IReadOnlyList<char> referrerCharacters;
			// A mask ending in 'c' marks a check digit over all preceding characters; when the
			// scanned last character is a literal 'c' the check is skipped. Any non-digit in the
			// checked range rejects the barcode.
			if (Mask.Length > 0 && Mask[Mask.Length - 1] == 'c' && barcodeCharacters[barcodeCharacters.Count - 1] != 'c')
			{ // Last character is a check digit
				char checkDigit;
				if(BarcodeUtil.TryComputeCheckDigit(barcodeCharacters, 0, barcodeCharacters.Count - 1, out checkDigit) == false)
				{ // Check digit should be numeric
					barcode = null;
					return false;
				}
				if(barcodeCharacters[barcodeCharacters.Count - 1] != checkDigit)
				{ // Check digit does not match
					barcode = null;
					return false;
				}
			}
			if (BarcodeMatchesMask(barcodeCharacters, out maskValues) == false)
			{ // Match identification part of barcode using mask
				barcode = null;
				return false;
			}
			foreach (var maskValue in maskValues)
			{
				// Each mask letter's collected characters become its identification value, which
				// later fields and the referrer expression read.
				context.IdentificationValues[maskValue.Key] = new StringSegment(maskValue.Value);
			}
			if (MaskWildcards != BarcodeWildcards.None)
			{ // Provide '*'
				// The unmatched remainder is exposed under '*' so that fields or expressions can
				// use it.
				context.IdentificationValues['*'] = context.Remainder;
			}
			// Fields are processed in declaration order; a value missing or not matching the
			// pattern rejects the barcode only for required fields, and IsMatch may also rewrite
			// the value it returns.
			foreach (var field in Fields)
			{
				string fieldValue;
				if (!TryGetFieldValue(field, context, out fieldValue))
				{
					barcode = null;
					return false;
				}
				if (fieldValue == null && !field.Optional)
				{ // Missing required value
					barcode = null;
					return false;
				}
				if (!field.Pattern.IsMatch(fieldValue, out fieldValue) && !field.Optional)
				{
					barcode = null;
					return false;
				}
				if (fieldValue != null)
				{
					if(field.Decimals != null)
					{
						NumericString numericField;
						if (!NumericString.TryCreate(fieldValue, out numericField))
						{
							barcode = null;
							return false;
						}
						// Example: with Decimals 2 the numeric value is shifted two decimal places
						// to the right; a value that is not numeric rejects the barcode instead of
						// being stored unshifted.
						numericField.DecimalShiftRight(field.Decimals.Value);
						fieldValue = numericField.ToString();
					}
					if(!string.IsNullOrEmpty(field.Name))
					{
						// Unnamed fields only constrain the match and do not produce an attribute.
						context.Attributes[field.Name] = fieldValue;
					}
				}
			}
			// The referrer is evaluated after all attributes are set; an InvalidChecksumException
			// from the expression turns into a failed match, and any other exception propagates.
			try
			{
				referrerCharacters = referrerExpression.Call(context);
				barcode = CreateBarcode();
				barcode.SetValues(context.ScanData, BarcodeUtil.CharactersToString(referrerCharacters), context.Attributes);
				return true;
			}
			catch (InvalidChecksumException)
			{
				barcode = null;
				return false;
			}
		}
		/// <summary>
		/// Digit characters in the mask must match literally; each other mask character collects
		/// the scanned characters at its positions in order, even when they are not adjacent.
		/// Example: mask "2pp1pp" against "234156" gives p = "3456".
		/// </summary>
		private bool BarcodeMatchesMask(StringSegment barcodeCharacters, out IDictionary<char, List<char>> maskValues)
		{
			maskValues = new Dictionary<char, List<char>>();
			for (var maskIndex = 0; maskIndex < Mask.Length; maskIndex++)
			{
				var maskCharacter = Mask[maskIndex];
				if(char.IsNumber(maskCharacter))
				{ // Should literally match
					if(maskCharacter != barcodeCharacters[maskIndex])
					{
						return false;
					}
				}
				else
				{ // Collect mask value
					List<char> maskValue;
					if(!maskValues.TryGetValue(maskCharacter, out maskValue))
					{
						maskValue = new List<char>(1);
						maskValues[maskCharacter] = maskValue;
					}
					maskValue.Add(barcodeCharacters[maskIndex]);
				}
			}
			return true;
		}
		/// <summary>
		/// Empty sources yield no value; one-character sources read a mask value or the '*'
		/// remainder; longer sources are looked up in external data by source and field name. A
		/// missing value is reported as null with true, leaving required-field checks to the
		/// caller.
		/// </summary>
		private static bool TryGetFieldValue(BarcodeField field, ParseContext context, out string value)
		{
			if (string.IsNullOrEmpty(field.Source))
			{
				value = null;
				return true;
			}
			if (field.Source.Length == 1)
			{ // Multi-character sources are assumed to be external sources
				StringSegment segmentValue;
				if (!context.IdentificationValues.TryGetValue(field.Source[0], out segmentValue))
				{ // No value found
					value = null;
					return true;
				}
				value = segmentValue.ToString();
				return true;
			}
			string dataValue;
			if (!context.ExternalData.TryGetFieldValue(field.Source, field.Name, out dataValue))
			{ // No value found
				value = null;
				return true;
			}
			value = dataValue;
			return true;
		}
		public bool CanGenerateBarcodeString { get; private set; }
		/// <summary>
		/// Generation is possible only if every non-digit mask character is supplied by an internal
		/// field, apart from a trailing 'c' check digit, and every unnamed internal field has a
		/// pattern that yields a value for null. Example: mask "2ppppc" with field "p:price"
		/// qualifies; mask "2ppqq" with only p does not.
		/// </summary>
		private bool GetGenerateBarcodeCapability()
		{
			var variablesInMask = new List<char>();
			foreach (var field in Fields)
			{
				if (!string.IsNullOrEmpty(field.Source) && field.Source.Length == 1)
				{ // Internal source
					string value;
					if (string.IsNullOrEmpty(field.Name) && !field.Pattern.IsMatch(null, out value))
					{ // Not a name but also a non-optional pattern
						return false;
					}
					variablesInMask.Add(field.Source[0]);
				}
			}
			for (var maskIndex = 0; maskIndex < Mask.Length; maskIndex++)
			{
				var maskCharacter = Mask[maskIndex];
				if (!char.IsNumber(maskCharacter) // These get created same as barcode
				&& !variablesInMask.Contains(maskCharacter) // These get created from sources
				&& (maskCharacter != 'c' || maskIndex != Mask.Length - 1))// Check digit can be generated, if at the end of the mask
					return false;
			}
			return true;
		}
		/// <summary>
		/// Fills each internal mask variable from its pattern default (unnamed field) or from the
		/// barcode's attribute (named field), then evaluates the mask text through
		/// CreateExpression, so a trailing 'c' becomes AddChecksum.
		/// </summary>
		public bool TryGenerateBarcodeString(Barcode barcode, out string generated)
		{
			if (CanGenerateBarcodeString == false)
			{
				generated = null;
				return false;
			}
			// The evaluation context starts from the barcode's attributes so named fields can be
			// read back.
			var context = new EvaluationContext(null, new StringSegment(string.Empty), barcode);
			var internalCharacters = new List<char>();
			foreach (var field in Fields)
			{
				if (!string.IsNullOrEmpty(field.Source) && field.Source.Length == 1)
				{ // Internal source
					var key = field.Source[0];
					internalCharacters.Add(key);
					string value;
					if(string.IsNullOrEmpty(field.Name))
					{ // No name, so no attribute
						if(field.Pattern.IsMatch(null, out value) == false)
						{ // No default value, so cannot generate
							generated = null;
							return false;
						}
					}
					else if(context.Attributes.TryGetValue(field.Name, out value) == false)
					{ // Attribute not found
						generated = null;
						return false;
					}
					NumericString numValue;
					if(NumericString.TryCreate(value, out numValue))
					{ // Decimals
						if(field.Decimals != null)
						{
							// The negative shift reverses the right shift applied while parsing,
							// turning a decimal value back into the digits stored in the barcode.
							numValue.DecimalShiftRight(-(field.Decimals.Value));
						}
						value = numValue.ToString();
					}
					else
					{ // Decimal shift, but no number
						if(field.Decimals != null)
						{
							generated = null;
							return false;
						}
					}
					context.IdentificationValues[key] = new StringSegment(value);
				}
			}
			var expression = CreateExpression(new StringSegment(Mask));
			var mask = expression.Call(context);
			generated = BarcodeUtil.CharactersToString(mask);
			StringSegment wildcardValue;
			// A '*' value is placed on the wildcard side of the generated text; a '*' value for a
			// mask without wildcards makes generation fail.
			if (context.IdentificationValues.TryGetValue('*', out wildcardValue))
			{
				switch (MaskWildcards)
				{
					case BarcodeWildcards.Prefix:
						generated = wildcardValue.ToString() + generated;
						context.IdentificationValues['*'].ExcludeAll();
						break;
					case BarcodeWildcards.Suffix:
						generated = generated + wildcardValue.ToString();
						context.IdentificationValues['*'].ExcludeAll();
						break;
					default:
						generated = null;
						return false;
				}
			}
			// After evaluation each internal variable may only hold zeros or nothing; any other
			// leftover character means the value did not fit into the mask and generation fails.
			foreach (var characterToCheck in internalCharacters)
			{ // Make sure the internal variables are all used
				StringSegment leftover;
				if (!context.IdentificationValues.TryGetValue(characterToCheck, out leftover))
				{
					generated = null;
					return false;
				}
				if (leftover.ToString().TrimStart('0').Length <= 0) continue;
				generated = null;
				return false;
			}
			return true;
		}
	}
}

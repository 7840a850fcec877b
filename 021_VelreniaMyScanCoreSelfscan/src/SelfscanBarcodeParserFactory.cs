/*
 * Builds barcode parsers from BarcodeParameters. GetArrayValue splits each definition string on
 * semicolons, and AddAllFormats registers the pieces under the barcode type that matches the
 * setting. Item definitions are found by reflection and registered as plain Barcode. The
 * parameterized Create registers every configured type. The parameterless Create uses a fresh
 * BarcodeParameters whose item definitions are null, so it adds only the fixed Unknown format.
 */
using Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters;
using Velrenia.Selfscan.Barcodes;
using System;

namespace Velrenia.MyScan.Core.Selfscan
{
	using BarcodeParser = global::Velrenia.Selfscan.Barcodes.BarcodeParser;

	internal static class SelfscanBarcodeParserFactory
	{
		public static BarcodeParser Create(BarcodeParameters barcodeParameters)
		{
			var barcodeParser = new BarcodeParser();

			AddAllBarcodeFormats(barcodeParameters, barcodeParser);

			return barcodeParser;
		}

		public static BarcodeParser Create()
		{
			var barcodeParameters = new BarcodeParameters();

			var parser = new BarcodeParser();
			parser.AddAllFormats<SelfscanUnknownBarcode>(GetArrayValue(barcodeParameters.UnknownBarcodeDefinitions));

			AddItemBarcodeDefinitionsToBarcodeParser(barcodeParameters, parser);

			return parser;
		}

		/// <summary>
		/// Null or empty yields an empty array, so no formats are added. Otherwise "A;;B" splits to
		/// "A", "", "B", with the empty entry kept.
		/// </summary>
		private static string[] GetArrayValue(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return new string[0];
			}
			return value.Split(';');
		}

		/// <summary>
		/// Adds formats to the given parser instead of creating one. Registration follows the
		/// statement order below, with item definitions last.
		/// </summary>
		public static void AddAllBarcodeFormats(BarcodeParameters barcodeParameters, BarcodeParser parser)
		{
			parser.AddAllFormats<SelfscanEndOfBasketBarcode>(GetArrayValue(barcodeParameters.EndOfTicketBarcodeDefinitions));
			parser.AddAllFormats<SelfscanHostessReleaseBarcode>(GetArrayValue(barcodeParameters.HostessBarcodeDefinitions));
			parser.AddAllFormats<SelfscanShowAppInfoBarcode>(GetArrayValue(barcodeParameters.ShowAppInfoBarcodeDefinitions));
			parser.AddAllFormats<SelfscanWallBarcode>(GetArrayValue(barcodeParameters.WallBarcodeDefinitions));
			parser.AddAllFormats<SelfscanCancelBasketBarcode>(GetArrayValue(barcodeParameters.CancelBarcodeDefinitions));
			parser.AddAllFormats<SelfscanInvalidBarcode>(GetArrayValue(barcodeParameters.InvalidBarcodeDefinitions));
			parser.AddAllFormats<SelfscanForceRescanBarcode>(GetArrayValue(barcodeParameters.ForceRescanBarcodeDefinitions));
			parser.AddAllFormats<SelfscanCommandServerBarcode>(GetArrayValue(barcodeParameters.CommandServerBarcodeDefinitions));
			parser.AddAllFormats<SelfscanCustomerCardBarcode>(GetArrayValue(barcodeParameters.CustomerCardBarcodeDefinitions));
			parser.AddAllFormats<SelfscanQueueBustingCustomerCardBarcode>(GetArrayValue(barcodeParameters.QueueBustingBarcodeDefinitions));
			AddItemBarcodeDefinitionsToBarcodeParser(barcodeParameters, parser);
		}

		private static void AddItemBarcodeDefinitionsToBarcodeParser(BarcodeParameters barcodeParameters, BarcodeParser parser)
		{
			var definition = barcodeParameters.ItemBarcodeDefinitions;
			if (definition != null)
			{
				// Only public instance properties are read. A non-string property gives null from
				// the as cast and is skipped, as are blank strings.
				var propertyInfoArray = definition.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
				foreach (var propertyInfo in propertyInfoArray)
				{
					var definitionValue = propertyInfo.GetValue(definition, null) as string;
					if (!string.IsNullOrWhiteSpace(definitionValue))
					{
						// Item formats are registered as the base Barcode type, not a
						// Selfscan-specific one.
						parser.AddAllFormats<Barcode>(GetArrayValue(definitionValue));
					}
				}
			}
		}  
	}
	
}

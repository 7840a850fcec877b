/*
 * Holds the store-level barcode settings that SelfscanBarcodeParserFactory turns into parser
 * formats. The factory splits each definition string on semicolons and registers every piece under
 * a matching barcode type. Null or empty strings register nothing. Most properties carry
 * ProgramParameter in the Store domain, but the two fixed-value properties and the item
 * definitions object do not.
 */
using Velrenia.ParameterIdentification;

namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
	public sealed class BarcodeParameters
	{
		/// <summary>
		/// Like the other definition strings below, a value such as "A;B" becomes two formats, and
		/// null or empty adds none.
		/// </summary>
		[ProgramParameter("EndOfTicketBarcodeDefinitions",
			Description = "Definitions of the end of ticket barcode.",
			Domain = ConfigurableDomain.Store)]
		public string EndOfTicketBarcodeDefinitions { get; set; }

		[ProgramParameter("HostessBarcodeDefinitions",
			Description = "Definitions of the hostess barcode",
			Domain = ConfigurableDomain.Store)]
		public string HostessBarcodeDefinitions { get; set; }

		[ProgramParameter("CustomerCardBarcodeDefinitions",
			Description = "Definitions of the customer card barcodes.",
			Domain = ConfigurableDomain.Store)]
		public string CustomerCardBarcodeDefinitions { get; set; }

		[ProgramParameter("ShowAppInfoBarcodeDefinitions",
			Description = "Definitions of the show app info barcode.",
			Domain = ConfigurableDomain.Store)]
		public string ShowAppInfoBarcodeDefinitions { get; set; }

		[ProgramParameter("WallBarcodeDefinitions",
			Description = "Definitions of the wall barcode.",
			Domain = ConfigurableDomain.Store)]
		public string WallBarcodeDefinitions { get; set; }

		[ProgramParameter("CancelBarcodeDefinitions",
			Description = "Definitions of the cancel barcode.",
			Domain = ConfigurableDomain.Store)]
		public string CancelBarcodeDefinitions { get; set; }

		[ProgramParameter("InvalidBarcodeDefinitions",
			Description = "Definitions of the invalid barcode.",
			Domain = ConfigurableDomain.Store)]
		public string InvalidBarcodeDefinitions { get; set; }

		[ProgramParameter("ForceRescanBarcodeDefinitions",
			Description = "Definitions of the force rescan barcode.",
			Domain = ConfigurableDomain.Store)]
		public string ForceRescanBarcodeDefinitions { get; set; }

		[ProgramParameter("CommandServerBarcodeDefinitions",
			Description = "Definitions of the command server barcode.",
			Domain = ConfigurableDomain.Store)]
		public string CommandServerBarcodeDefinitions { get; set; }

		/// <summary>
		/// Fixed value with no setter and no ProgramParameter, so configuration cannot change it.
		/// </summary>
		public string DisableKioskBarcodeDefinitions => "DisableKiosk";

		/// <summary>
		/// Fixed value that the parameterless factory Create registers as the single
		/// SelfscanUnknownBarcode format.
		/// </summary>
		public string UnknownBarcodeDefinitions => "Unknown";

		/// <summary>
		/// Not a definition string itself: the factory reads every public instance property of this
		/// object by reflection and registers each non-blank string as a plain Barcode format. When
		/// this is null, no item formats are added.
		/// </summary>
		public ItemSpecificBarcodeDefinitions ItemBarcodeDefinitions { get; set; }

		/// <summary>
		/// Declared default is false, and true and false are the listed possible values.
		/// </summary>
		[ProgramParameter("ConvertUPCAtoEAN13", Description = "Used to convert UPCA to EAN13.",
			DefaultValue = "false", PossibleValues = "true, false",
			Domain = ConfigurableDomain.Store)]
		public bool ConvertUPCAtoEAN13 { get; set; }

		/// <summary>
		/// Registered last among the typed definitions, as SelfscanQueueBustingCustomerCardBarcode,
		/// just before the item definitions.
		/// </summary>
		[ProgramParameter("QueueBustingBarcodeDefinitions",
        Description = "Definitions for queue buster customer cards.",
        Domain = ConfigurableDomain.Store)]
        public string QueueBustingBarcodeDefinitions { get; set; }
	}
}

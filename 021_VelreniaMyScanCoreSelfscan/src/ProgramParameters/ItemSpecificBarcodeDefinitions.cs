/*
 * Groups the configurable barcode definitions that give an item special handling: virtual, date,
 * weight, custom identity, liquidation, price, inner quantity and the alcohol-related kind. Each
 * definition is kept as a plain string that this class does not parse or validate. None of the
 * properties has an initializer or a DefaultValue, so every one of them is null in a new instance
 * until configuration assigns it.
 */
using Velrenia.ParameterIdentification;
namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    /// <summary>
    /// The definitions of the barcodes that define special behaviour for the item.
    /// </summary>
    public sealed class ItemSpecificBarcodeDefinitions
    {
        [ProgramParameter("VirtualItemBarcodeDefinitions", Description = "Barcode definitions for virtual items. Virtual items are typically not rescannable nor visible.", Domain = ConfigurableDomain.RemoteConfig)]
        public string VirtualItemBarcodeDefinitions { get; set; }

        [ProgramParameter("DateBarcodeDefinitions", Description = "Definitions of the GS1 date barcode.", Domain = ConfigurableDomain.RemoteConfig)]
        public string DateBarcodeDefinitions { get; set; }

        [ProgramParameter("WeightBarcodeDefinitions", Description = "Barcodes with a weight embedded.", Domain = ConfigurableDomain.RemoteConfig)]
        public string WeightBarcodeDefinitions { get; set; }

        [ProgramParameter("PluBarcodeDefinitions", Description = "Barcode definitions containing a custom identity.", Domain = ConfigurableDomain.RemoteConfig)]
        public string PluBarcodeDefinitions { get; set; }

        /// <summary>
        /// A liquidation barcode is described as granting a discount on a barcode embedded inside
        /// it, so its definition covers two barcodes at once.
        /// </summary>
        [ProgramParameter("LiquidationBarcodeDefinitions", Description = "Barcode definitions for barcodes granting discount on an embedded barcode.", Domain = ConfigurableDomain.RemoteConfig)]
        public string LiquidationBarcodeDefinitions { get; set; }

        [ProgramParameter("PriceBarcodeDefinitions", Description = "Barcodes with a price embedded.", Domain = ConfigurableDomain.RemoteConfig)]
        public string PriceBarcodeDefinitions { get; set; }

        /// <summary>
        /// Items matching these definitions count as a single item even though they carry an inner
        /// quantity.
        /// </summary>
        [ProgramParameter("QuantityBarcodeDefinitions", Description = "Barcode definitions for items containing an inner quantity. Even though these items count as a single item, their inner quantity can be displayed in Selfscanner.", Domain = ConfigurableDomain.RemoteConfig)]
        public string QuantityBarcodeDefinitions { get; set; }

        [ProgramParameter("EgaisItemBarcodeDefinitions", Description = "Barcode definitions for specific egais item (alcohol related).", Domain = ConfigurableDomain.RemoteConfig)]
        public string EgaisItemBarcodeDefinitions { get; set; }
    }
}

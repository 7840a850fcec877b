/*
 * End-of-basket control barcode that holds the POS station in 'POSNumber' and the finishing type
 * in 'EOTType', both read as int.
 */
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType
{
    internal class SelfscanEndOfBasketBarcode : Barcode
    {
        #region public properties

        /// <summary>
        /// POSNumber is the Point Of Sale station where the basket is
        /// </summary>
        public int PosNumber
        {
            // An absent attribute reads as 0, which looks the same as a stored 0.
            get => this["POSNumber"].GetValueOrDefault(0);
            set => this["POSNumber"].SetValue(value);
        }

        /// <summary>
        /// EOTType contains the basket finishing type
        /// </summary>
        public int EndOfBasketType
        {
            get => this["EOTType"].GetValueOrDefault(0);
            set => this["EOTType"].SetValue(value);
        }

        #endregion
    }
}

/*
 * Cancel-basket control barcode with two int attributes on the base Barcode: 'POSNumber' for the
 * station and 'Param' for the cancel type.
 */
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType
{
    internal class SelfscanCancelBasketBarcode : Barcode
    {
        #region public properties

        /// <summary>
        /// POSNumber is the Point Of Sale station where the basket is
        /// </summary>
        public int PosNumber
        {
            // An absent attribute reads as 0, the same value as station 0.
            get => this["POSNumber"].GetValueOrDefault(0);
            set => this["POSNumber"].SetValue(value);
        }

        /// <summary>
        /// Param contains the cancel basket barcode type ( EOT or end of L2C )
        /// </summary>
        public int Param
        {
            get => this["Param"].GetValueOrDefault(0);
            set => this["Param"].SetValue(value);
        }

        #endregion
    }
}

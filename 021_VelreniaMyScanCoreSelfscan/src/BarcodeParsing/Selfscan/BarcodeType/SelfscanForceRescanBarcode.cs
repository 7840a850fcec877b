/*
 * Force-rescan control barcode with the same 'POSNumber' and 'EOTType' attributes as the
 * end-of-basket barcode.
 */
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType
{
    internal class SelfscanForceRescanBarcode : Barcode
    {
        #region public properties

        /// <summary>
        /// POSNumber is the Point Of Sale station where the basket is
        /// </summary>
        public int PosNumber
        {
            get => this["POSNumber"].GetValueOrDefault(0);
            set => this["POSNumber"].SetValue(value);
        }

        /// <summary>
        /// EOTType is the basket finishing type
        /// </summary>
        public int FinishBasketType
        {
            // Exposed as FinishBasketType but stored under the key 'EOTType'; an absent attribute
            // reads as 0.
            get => this["EOTType"].GetValueOrDefault(0);
            set => this["EOTType"].SetValue(value);
        }

        #endregion
    }
}

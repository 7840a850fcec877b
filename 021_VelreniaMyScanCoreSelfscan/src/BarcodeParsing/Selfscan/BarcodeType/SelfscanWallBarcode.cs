/*
 * Typed view of a wall-message barcode: each property reads or writes one named attribute on the
 * base Barcode. The names sit in private constants so a getter and its setter always share a key.
 * WallBarcodeStringGenerator fills this object before the string is produced, and every numeric
 * property reads 0 when its attribute is absent.
 */
using Velrenia.Selfscan.Barcodes;
using Velrenia.MyScan.Core.Wall;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType
{
    internal sealed class SelfscanWallBarcode : Barcode
    {
        #region Constants

        /// <summary>
        /// 'EOTType' is the same key the end-of-basket and force-rescan barcodes use for their
        /// basket-finishing type.
        /// </summary>
        private const string _attributeNameEndOfBasketType = "EOTType";
        private const string _attributeNamePosition = "Position";
        private const string _attributeNamePosNumber = "PosNumber";
        private const string _attributeNameWallNumber = "WallNumber";
        private const string _attributeNameWallType = "WallType";

        #endregion

        #region Public properties

        public byte EndOfBasketType
        {
            get => this[_attributeNameEndOfBasketType].GetValueOrDefault<byte>(0);
            set => this[_attributeNameEndOfBasketType].SetValue(value);
        }

        public ushort Position
        {
            get => this[_attributeNamePosition].GetValueOrDefault<ushort>(0);
            set => this[_attributeNamePosition].SetValue(value);
        }

        public byte PosNumber
        {
            get => this[_attributeNamePosNumber].GetValueOrDefault<byte>(0);
            set => this[_attributeNamePosNumber].SetValue(value);
        }

        public byte WallNumber
        {
            get => this[_attributeNameWallNumber].GetValueOrDefault<byte>(0);
            set => this[_attributeNameWallNumber].SetValue(value);
        }

        public WallType WallType
        {
            get
            {
                // The value is stored as a plain int and cast back, so a missing attribute yields
                // (WallType)0. An int that matches no WallType member still casts without error.
                int wallType = this[_attributeNameWallType].GetValueOrDefault(0);
                return (WallType)wallType;
            }
            set
            {
                int wallType = (int)value;
                this[_attributeNameWallType].SetValue(wallType);
            }
        }

        #endregion
    }
}

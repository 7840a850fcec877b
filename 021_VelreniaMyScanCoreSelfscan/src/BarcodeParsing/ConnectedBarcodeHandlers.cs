/*
 * Converts self-scan barcodes recognised by the connected parser into MyScan barcode types. A
 * static table maps each self-scan barcode type to a converter. Each converter takes the AIM,
 * barcode and original strings from BarcodeData. Where the target type needs more, it casts the
 * self-scan barcode to read fields such as POS number, basket type, item message or command.
 * CreateItemBarcode is the separate fallback handed to the parser factory, and it carries the
 * self-scan attributes across.
 */
using System;
using System.Collections.Generic;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    using Barcodes = Velrenia.Selfscan.Barcodes;

    internal static class ConnectedBarcodeHandlers
    {
        /// <summary>
        /// Each key must be the exact type its converter casts to; a mismatched entry throws
        /// InvalidCastException when that barcode is converted. Types absent from this table are
        /// left to the parser library, which is also given CreateItemBarcode.
        /// </summary>
        private static readonly Dictionary<Type, Func<BarcodeData, Barcodes.Barcode, Barcode>> _createBarcodeHandlers =
            new Dictionary<Type, Func<BarcodeData, Barcodes.Barcode, Barcode>>
            {
                { typeof(SelfscanEndOfBasketBarcode), CreateFinishBasketBarcode },
                { typeof(SelfscanHostessReleaseBarcode), CreateHostessReleaseBarcode },
                { typeof(SelfscanCancelBasketBarcode), CreateCancelTripBarcode },
                { typeof(SelfscanInvalidBarcode), CreateInvalidBarcode },
                { typeof(SelfscanForceRescanBarcode), CreateForceRescanBarcode },
                { typeof(SelfscanCommandServerBarcode), CreateCommandServerBarcode },
                { typeof(SelfscanCustomerCardBarcode), CreateCustomerCardBarcode },
                { typeof(SelfscanQueueBustingCustomerCardBarcode), CreateQueueBustingCustomerCardBarcode },
            };

        /// <summary>
        /// Returns the shared static dictionary itself, not a copy, so any change a caller makes to
        /// it affects every parser built from it afterwards.
        /// </summary>
        internal static
            Dictionary<Type, Func<BarcodeData, Velrenia.Selfscan.Barcodes.Barcode, Velrenia.BarcodeParser.Barcodes.Barcode>>
            GetBarcodeHandlers()
        {
            return _createBarcodeHandlers;
        }

        internal static ItemBarcode CreateItemBarcode(BarcodeData barcodeData, Barcodes.Barcode selfscanBarcode = null)
        {
            // With a self-scan barcode, its attributes are copied into the ItemBarcode through
            // SelfscanAttributeMapper.ReverseMap; without one, the three-argument constructor is
            // used, which takes no attributes.
            if (selfscanBarcode != null)
            {
                return new ItemBarcode(barcodeData.OriginalString, barcodeData.BarcodeString,
                    barcodeData.AimString, SelfscanAttributeMapper.ReverseMap(selfscanBarcode));
            }

            return new ItemBarcode(barcodeData.OriginalString, barcodeData.BarcodeString, barcodeData.AimString);
        }

        /// <summary>
        /// Copies the POS number and end-of-basket type from the self-scan barcode into the
        /// finish-basket barcode.
        /// </summary>
        private static FinishBasketBarcode CreateFinishBasketBarcode(BarcodeData barcodeData, Barcodes.Barcode barcode)
        {
            SelfscanEndOfBasketBarcode endOfBasketBarcode = (SelfscanEndOfBasketBarcode) barcode;
            return new FinishBasketBarcode(barcodeData.OriginalString, barcodeData.BarcodeString, barcodeData.AimString,
                endOfBasketBarcode.PosNumber, endOfBasketBarcode.EndOfBasketType);
        }

        /// <summary>
        /// Needs only the three strings, so the self-scan barcode argument is ignored, as it is in
        /// the cancel, customer-card and queue-busting converters.
        /// </summary>
        private static HostessBarcode CreateHostessReleaseBarcode(BarcodeData barcodeData, Barcodes.Barcode barcode)
        {
            return new HostessBarcode(barcodeData.OriginalString, barcodeData.BarcodeString, barcodeData.AimString);
        }

        private static CancelBasketBarcode CreateCancelTripBarcode(BarcodeData barcodeData, Barcodes.Barcode barcode)
        {
            return new CancelBasketBarcode(barcodeData.OriginalString, barcodeData.BarcodeString,
                barcodeData.AimString);
        }

        private static InvalidBarcode CreateInvalidBarcode(BarcodeData barcodeData, Barcodes.Barcode barcode)
        {
            // The self-scan item message becomes the InvalidBarcode's message.
            SelfscanInvalidBarcode invalidBarcode = (SelfscanInvalidBarcode) barcode;
            return new InvalidBarcode(barcodeData.OriginalString, barcodeData.BarcodeString, barcodeData.AimString,
                invalidBarcode.ItemMessage);
        }

        private static ForceRescanBarcode CreateForceRescanBarcode(BarcodeData barcodeData, Barcodes.Barcode barcode)
        {
            // The self-scan FinishBasketType property is passed on along with the POS number.
            SelfscanForceRescanBarcode forceRescanBarcode = (SelfscanForceRescanBarcode) barcode;
            return new ForceRescanBarcode(barcodeData.OriginalString, barcodeData.BarcodeString, barcodeData.AimString,
                forceRescanBarcode.PosNumber, forceRescanBarcode.FinishBasketType);
        }

        private static CommandServerBarcode CreateCommandServerBarcode(BarcodeData barcodeData, Barcodes.Barcode barcode)
        {
            // The command carried by the self-scan barcode is passed on as the
            // CommandServerBarcode's command.
            SelfscanCommandServerBarcode serverBarcode = (SelfscanCommandServerBarcode) barcode;
            return new CommandServerBarcode(barcodeData.OriginalString, barcodeData.BarcodeString,
                barcodeData.AimString, serverBarcode.Command);
        }

        private static CustomerCardBarcode CreateCustomerCardBarcode(BarcodeData barcodeData, Barcodes.Barcode barcode)
        {
            return new CustomerCardBarcode(barcodeData.OriginalString, barcodeData.BarcodeString,
                barcodeData.AimString);
        }

        private static QueueBustingCustomerCardBarcode CreateQueueBustingCustomerCardBarcode(BarcodeData barcodeData,
            Barcodes.Barcode barcode)
        {
            return new QueueBustingCustomerCardBarcode(barcodeData.OriginalString, barcodeData.BarcodeString,
                barcodeData.AimString);
        }
    }
}

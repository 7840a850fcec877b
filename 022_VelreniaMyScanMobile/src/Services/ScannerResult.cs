/*
 * Both constructors funnel into the two-argument one, which checks the barcode against the state
 * once and leaves the result read-only afterwards.
 */
using System;
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Mobile.Services
{
    public class ScannerResult
    {
        public ScannerResult(ScannerResultState state) : this(state, null)
        {
        }

        public ScannerResult(ScannerResultState state, Barcode barcode)
        {
            State = state;
            // A null barcode falls through to the helper, which throws for Success and otherwise
            // returns null.
            Barcode = barcode ?? ThrowIfStateSuccess(state);
        }

        private static Barcode ThrowIfStateSuccess(ScannerResultState state)
        {
            if (state == ScannerResultState.Success)
            {
                throw new InvalidOperationException("Barcode should have a value for success state");
            }

            return default;
        }

        public ScannerResultState State { get; }
        public Barcode Barcode { get; }
    }
}

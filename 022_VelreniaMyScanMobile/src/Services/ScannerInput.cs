/*
 * Carries the instruction text for a scan; null instructions throw ArgumentNullException.
 */
using System;

namespace Velrenia.MyScan.Mobile.Services
{
    public class ScannerInput
    {
        public ScannerInput(string instructions)
        {
            Instructions = instructions ?? throw new ArgumentNullException(nameof(instructions));
        }

        public string Instructions { get; }
    }
}

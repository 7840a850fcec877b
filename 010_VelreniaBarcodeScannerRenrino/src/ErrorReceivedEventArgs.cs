/*
 * Holds an error code and its description, which the scanner passes to ErrorReceived handlers when
 * the detector view reports an error.
 */
using System;

namespace Velrenia.BarcodeScanner.Renrino
{
    public sealed class ErrorReceivedEventArgs : EventArgs
    {
        public ErrorReceivedEventArgs(string code, string description)
        {
            Code = code;
            Description = description;
        }

        public string Code { get; private set; }
        public string Description { get; private set; }
    }
}

/*
 * Counts how many identifier characters a named field occupies in a format's mask. The first field
 * whose name matches case-insensitively decides the result; if its source is not a single
 * character the answer is false without checking later fields. For mask "20PPPPc" and a field with
 * source 'P' the size is 4.
 */
using System;

namespace Selfscan.Barcodes
{
    public static class BarcodeFormatExtensions
    {
        public static bool TryGetFieldSize(this BarcodeFormat format, string fieldName, out int fieldSize)
        {
            foreach (var field in format.Fields)
            {
                if (field.Name.Equals(fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    if (field.Source == null
                        || field.Source.Length != 1)
                    {
                        fieldSize = 0;
                        return false;
                    }
                    char indicator = field.Source[0];
                    int count = 0;
                    string basePattern = format.Mask;
                    for (int i = 0; i < basePattern.Length; i++)
                    {
                        if (basePattern[i] == indicator)
                        {
                            count++;
                        }
                    }
                    fieldSize = count;
                    return true;
                }
            }

            fieldSize = 0;
            return false;
        }
    }
}

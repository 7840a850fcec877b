/*
 * Scan modes marked as flags; Add is zero, so it is the default value.
 */
using System;

namespace Velrenia.MyScan.Shared
{
    [Flags]
    public enum ItemBarcodeScanBehavior
    {
        Add = 0,
        Remove = 1,
    }
}

using System.Collections.Generic;

namespace Velrenia.Selfscan.Attributes
{
    /// <summary>
    /// Names of the item attributes that the app reads into fields of its own; the others are the
    /// item's custom attributes.
    /// </summary>
    public static class SelfscanAttributeNames
    {
        public static readonly IReadOnlyList<string> All = new[]
        {
            "AgeRequired", "AllowDuplication", "AllowRemove", "AskQuantity", "ScaledPriceCode", "CountItem"
        };
    }
}

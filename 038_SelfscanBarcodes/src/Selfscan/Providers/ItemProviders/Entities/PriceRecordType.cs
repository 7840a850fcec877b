namespace Selfscan.Providers.ItemProviders.Entities
{
    /// <summary>
    /// The kind of a price record (<see cref="PriceData"/>) of a price line: its regular price or a
    /// special price, which the record's priority ranks.
    /// </summary>
    public enum PriceRecordType
    {
        Regular,
        Special
    }
}

/*
 * Code enums for promotions: activator kinds, how an item or condition is identified, interaction
 * roles, comparison operators and result types. Every member has an explicit number, so neither
 * declaration order nor gaps in the numbering carry meaning.
 */
using System;

namespace DataClassifications.Promotions
{
    public enum ActivatorSubType
    {
        Item = 1,
        PriceTotal = 2,
        Alternative = 3,
        VolumeTotal = 4,
        WeightTotal = 5,
        CansTotal = 6,
        TotalLength = 7,
    }

    public enum IdentificationProperty
    {
        Barcode = 0,
        ItemID = 1,
        Group = 2,
        Subtotal = 4,
        AnyItem = 6,
        Attribute = 7,
        CustomerCard = 12,
        /// <summary>
        /// Obsolete members keep their numbers, and code that still names them compiles with a
        /// warning.
        /// </summary>
        [Obsolete]
        Combination = 13,
        [Obsolete]
        PriceLine = 14,
        ExcludeItemId = 15,
        ExcludeBarcode = 16,
    }

    public enum Interaction
    {
        None = 0,
        Result = 1,
        Activator = 2,
    }

    public enum NumericalOperator
    {
        Every = 0,
        Equals = 1,
        LessThan = 2,
        GreaterThan = 3,
        NotEquals = 4,
        EqualsOrLessThan = 5,
        EqualsOrGreaterThan = 6,
        /// <summary>
        /// None is 7 here, so default(NumericalOperator), value 0, is Every rather than None.
        /// </summary>
        None = 7,
        EveryOrLess = 8,
    }

    public enum ResultType
    {
        Amount = 1,
        Percentage = 2,
        PointPerValue = 3,
        FreePoints = 4,
        StaggeredAmount = 7,
        StaggeredPercentage = 8,
        StaggeredPoints = 9,
        StaggeredFixedPrice = 10,
        MostExpensiveFree = 11,
        CheapestFree = 12,
        SetPrice = 21,
        ItemIDFree = 13,
        ItemBarcodeFree = 14,
        ItemGroupFree = 15,
        NiceMessage = 16,
        LowestUnitSetPrice = 17,
        [Obsolete]
        ModifiedItemPrice = 18,
        PercentagePoints = 22,
    }
}

/*
 * Option enums for discount calculation: which side a rule favors, how a discount is spread over
 * items, how it is rounded, and what happens to rounding leftovers.
 */
namespace DataClassifications.Promotions.Calculations
{
    public enum CalculationRule
    {
        FavorCustomer = 0,
        FavorStore = 1,
    }

    public enum DiscountDistribution
    {
        MostExpensiveItem = 1,
        Proportional = 2,
        LastItem = 3,
        FirstItem = 4,
    }

    public enum DiscountRounding
    {
        RoundNormal = 0,
        RoundUp = 1,
        RoundDown = 2,
        RoundUpTo5Cents = 3,
    }

    public enum RoundingSurplus
    {
        Discard = 0,
        ModifyMostExpensive = 1,
    }
}

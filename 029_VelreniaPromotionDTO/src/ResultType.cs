/*
 * Sixteen result kinds with explicit values 0 to 15, covering amounts, percentages, points,
 * staggered variants, free items and set prices.
 */
namespace Velrenia.Promotion.DTO
{
    public enum ResultType
    {
        Amount = 0,

        Percentage = 1,

        PointPerValue = 2,

        FreePoints = 3,

        StaggeredAmount = 4,

        StaggeredPercentage = 5,

        StaggeredPoints = 6,

        StaggeredFixedPrice = 7,

        MostExpensiveForFree = 8,

        CheapestForFree = 9,

        SetPrice = 10,

        ItemIdFree = 11,

        ItemBarcodeFree = 12,

        ItemGroupFree = 13,

        LowestUnitSetPrice = 14,

        PercentagePoints = 15
    }
}

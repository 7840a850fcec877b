/*
 * Four distribution kinds numbered 0 to 3; ResultDTO skips writing LastItem (2).
 */
namespace Velrenia.Promotion.DTO
{
    public enum DistributionType
    {
        MostExpensiveitem = 0,

        Proportional = 1,

        LastItem = 2,

        FirstItem = 3
    }
}

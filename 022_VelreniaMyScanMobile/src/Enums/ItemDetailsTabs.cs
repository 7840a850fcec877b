/*
 * Tab keys for item details, held as constant strings naming view model types.
 */
namespace Velrenia.MyScan.Mobile.Enums
{
    public struct ItemDetailsTabs
    {
        public const string Description = "ItemDetailsDescriptionViewModel";
        public const string Nutrition = "ItemDetailsNutritionViewModel";
        public const string Extra = "ItemDetailsExtraViewModel";
    }
}

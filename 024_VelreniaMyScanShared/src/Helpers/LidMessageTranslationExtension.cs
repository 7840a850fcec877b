/*
 * Looks up the translation for an item message by appending its number, zero-padded to three
 * digits (7 becomes 007), to the generic message key.
 */
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross.Localization;

namespace Velrenia.MyScan.Shared.Helpers
{
    public static class LidMessageTranslationExtension
    {
        public static string GetLidMessageTranslation(this IMvxLanguageBinder TextSource, ItemMessage message)
        {
            return TextSource.GetText($"{TranslationKeys.GenericLidItemMessage}{message.Number:D3}");
        }
    }
}

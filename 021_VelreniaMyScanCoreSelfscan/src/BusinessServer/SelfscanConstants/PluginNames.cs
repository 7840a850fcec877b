/*
 * Plugin names kept as plain strings; unlike ErrorMessages, this class is public.
 */
namespace Velrenia.MyScan.Core.Selfscan.BusinessServer.SelfscanConstants
{
    public static class PluginNames
    {
        public const string DevicePlugin = "Device";
        public const string SelfscanEnginePlugin = "SelfscanEnginePlugin";
        public const string ShoppingListPlugin = "ShoppingList";
    }
}

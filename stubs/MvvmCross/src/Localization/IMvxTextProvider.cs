/*
 * Stand-in for MvvmCross.Localization.IMvxTextProvider: the texts of the app, each found by
 * namespace, type and key. A key without a text gives the lookup string "namespace|type|key".
 */
namespace MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);

        bool TryGetText(out string textValue, string namespaceKey, string typeKey, string name);
    }
}

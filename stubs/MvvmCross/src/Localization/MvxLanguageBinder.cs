/*
 * Stand-in for MvvmCross.Localization.MvxLanguageBinder: the texts of one namespace and type, read
 * from the IMvxTextProvider registered in the IoC container at the time of each call. Without a
 * provider, as for a missing key, a text is its lookup string "namespace|type|key".
 */
namespace MvvmCross.Localization
{
    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);
    }

    public class MvxLanguageBinder : IMvxLanguageBinder
    {
        private readonly string _namespaceName;
        private readonly string _typeName;

        public MvxLanguageBinder(string namespaceName, string typeName)
        {
            _namespaceName = namespaceName;
            _typeName = typeName;
        }

        public string GetText(string entryKey)
        {
            if (Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve(out IMvxTextProvider textProvider))
            {
                return textProvider.GetText(_namespaceName, _typeName, entryKey);
            }

            return $"{_namespaceName}|{_typeName}|{entryKey}";
        }
    }
}

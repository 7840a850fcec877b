using System.Reflection;

namespace Velrenia.MyScan.Core.Settings
{
    /// <summary>
    /// A store, as the settings name it.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class Store
    {
        public string Id { get; set; }
    }
}

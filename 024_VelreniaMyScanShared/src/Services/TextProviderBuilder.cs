/*
 * Sets up MvvmCross JSON localization to load a single "Translations" resource from the app's root
 * resource folder. When no localization folder is given, the path falls back to the folder named
 * after Languages.de.
 */
using System.Collections.Generic;
using Velrenia.MyScan.Shared.Enums;
using MvvmCross.Plugin.JsonLocalization;


namespace Velrenia.MyScan.Shared.Services
{
    public class TextProviderBuilder : MvxTextProviderBuilder
    {
        public TextProviderBuilder()
            : base(AppConstants.GeneralNamespace, AppConstants.RootFolderForResources)
        {
        }

        /// <summary>
        /// Builds a new dictionary on each access, mapping the resource name to the file of the
        /// same name.
        /// </summary>
        protected override IDictionary<string, string> ResourceFiles => new Dictionary<string, string>
        {
            { "Translations", "Translations" }
        };

        protected override string GetResourceFilePath(string localizationFolder, string file)
        {
            if (string.IsNullOrEmpty(localizationFolder))
                localizationFolder = Languages.de.ToString();

            return base.GetResourceFilePath(localizationFolder, file);
        }
    }
}

/*
 * Stand-in for MvvmCross.Plugin.JsonLocalization's text provider builder. Each resource file is a flat
 * JSON object of key → text; LoadResources(folder) reads every file of ResourceFiles (type key → file
 * name) from GetResourceFilePath(folder, file), "<root>/<folder>/<file>.json", and its texts replace
 * those loaded before for the same keys. The constructor loads the default folder (""). The files are
 * read through the IMvxResourceLoader registered in the IoC container or, without one, from the
 * app's base directory.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using MvvmCross.Localization;
using MvvmCross.Plugin.ResourceLoader;

namespace MvvmCross.Plugin.JsonLocalization
{
    public interface IMvxTextProviderBuilder
    {
        IMvxTextProvider TextProvider { get; }

        void LoadResources(string whichLocalizationFolder);
    }

    public abstract class MvxTextProviderBuilder : IMvxTextProviderBuilder
    {
        private readonly string _generalNamespaceKey;
        private readonly string _rootFolderForResources;
        private readonly MvxJsonDictionaryTextProvider _textProvider = new MvxJsonDictionaryTextProvider();

        protected MvxTextProviderBuilder(string generalNamespaceKey, string rootFolderForResources)
        {
            _generalNamespaceKey = generalNamespaceKey;
            _rootFolderForResources = rootFolderForResources;
            LoadResources(string.Empty);
        }

        public IMvxTextProvider TextProvider => _textProvider;

        protected abstract IDictionary<string, string> ResourceFiles { get; }

        public void LoadResources(string whichLocalizationFolder)
        {
            var resourceLoader = Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve(out IMvxResourceLoader registered)
                ? registered
                : new MvxFolderResourceLoader(AppContext.BaseDirectory);
            foreach (var resourceFile in ResourceFiles)
            {
                var json = resourceLoader.GetTextResource(GetResourceFilePath(whichLocalizationFolder, resourceFile.Value));
                _textProvider.Load(_generalNamespaceKey, resourceFile.Key, JsonSerializer.Deserialize<Dictionary<string, string>>(json));
            }
        }

        protected virtual string GetResourceFilePath(string whichLocalizationFolder, string whichFile)
        {
            return string.IsNullOrEmpty(whichLocalizationFolder)
                ? $"{_rootFolderForResources}/{whichFile}.json"
                : $"{_rootFolderForResources}/{whichLocalizationFolder}/{whichFile}.json";
        }
    }

    public class MvxJsonDictionaryTextProvider : IMvxTextProvider
    {
        private readonly ConcurrentDictionary<string, string> _texts = new ConcurrentDictionary<string, string>();

        public void Load(string namespaceKey, string typeKey, IDictionary<string, string> texts)
        {
            foreach (var text in texts)
            {
                _texts[MakeLookupKey(namespaceKey, typeKey, text.Key)] = text.Value;
            }
        }

        public string GetText(string namespaceKey, string typeKey, string name)
        {
            return TryGetText(out var textValue, namespaceKey, typeKey, name) ? textValue : MakeLookupKey(namespaceKey, typeKey, name);
        }

        public bool TryGetText(out string textValue, string namespaceKey, string typeKey, string name)
        {
            return _texts.TryGetValue(MakeLookupKey(namespaceKey, typeKey, name), out textValue);
        }

        private static string MakeLookupKey(string namespaceKey, string typeKey, string name) => $"{namespaceKey}|{typeKey}|{name}";
    }
}

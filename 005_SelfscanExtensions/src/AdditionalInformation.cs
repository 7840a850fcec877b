namespace Selfscan.Extensions
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;

  /// <summary>
  /// Main entry point for retrieving additional information.
  /// </summary>
  public sealed class AdditionalInformation
  {
    public AdditionalInformation(params IInfoProvider[] infoProviders)
    {
      InfoProviders = new List<IInfoProvider>(infoProviders);
    }
    public IList<IInfoProvider> InfoProviders { get; private set; }

    public InfoCollection GetInformation(InfoIdentifier[] identifiers, IList<string> acceptedLanguages, params InfoType[] acceptedInfoTypes)
    {
      List<InfoItem> infoItems = new List<InfoItem>();
      foreach (IInfoProvider provider in InfoProviders)
      {
        try
        {
          Dictionary<InfoType, bool> processedTypes = new Dictionary<InfoType, bool>();
          List<InfoItem> unprocessedItems = new List<InfoItem>();
          IEnumerable<InfoItem> info = provider.GetInformation(null, acceptedLanguages, acceptedInfoTypes, identifiers);
          //Add all the info items to the unprocessed pile
          //  Guaranteed to only get the information for the acceptedInfoTypes
          foreach (InfoItem item in info)
          {
            if (acceptedInfoTypes.Length == 0 || Array.IndexOf(acceptedInfoTypes, item.Type) >= 0)
            {
              unprocessedItems.Add(item);
              processedTypes[item.Type] = false;
            }
          }
          //If there were no desired languages specified, don't bother trying to sort by language
          //  Just add all the items normally
          if (acceptedLanguages.Count == 0)
          {
            infoItems.AddRange(unprocessedItems);
          }
          else
          {
            //Sort the items according to the language preferences
            foreach (InfoType type in processedTypes.Keys)
            {
              bool matchedLanguage = false;
              foreach (string language in acceptedLanguages)
              {
                //we'll search through the list of unprocessed items to find items that we still care about
                int i = 0;
                while (i < unprocessedItems.Count)
                {
                  //If the item is language-agnostic (supports all lanugages) or in this level of tier precedence, it qualifies
                  if (string.IsNullOrEmpty(unprocessedItems[i].Language) || unprocessedItems[i].Language.Equals(language, StringComparison.OrdinalIgnoreCase))
                  {
                    //If the item is of the type that we're currently filling
                    if (unprocessedItems[i].Type.Equals(type))
                    {
                      //move to the processed pile
                      infoItems.Add(unprocessedItems[i]);
                      unprocessedItems.RemoveAt(i);
                      matchedLanguage = true;
                      continue;
                    }
                  }
                  i++;
                }
                //If we found at least one item for the requested type and language, move on
                if (matchedLanguage)
                {
                  break;
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          if (acceptedInfoTypes.Length == 0 || Array.IndexOf(acceptedInfoTypes, InfoType.Error) >= 0)
          {
            infoItems.Add(new InfoItem(InfoType.Error, new InfoIdentifier[] { }, CultureInfo.CurrentCulture.TwoLetterISOLanguageName, ex.Message));
          }
        }
      }
      return new InfoCollection(infoItems);
    }
  }
}

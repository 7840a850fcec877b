/*
 * Serves promotion media to the info-provider interface from a parsed promotion XML model.
 * ExtractPromoCollection resets all state and records, for each criterion priority, the property
 * definitions it covers, with priorities sorted ascending. It then builds one
 * MatchingObjectCollection for each promotion that has not ended and has both media and rules.
 * GetInformation with no identifiers returns media of promotions flagged for display. With
 * identifiers it sorts them by type, walks priorities from lowest to highest, and asks every
 * collection for matches to each definition at that priority. It deduplicates by key, can drop
 * missing files, and can stop at the first priority that yields anything. CreateContext hands out
 * a context with an empty Dispose.
 */
using Selfscan.Extensions.Providers.MediaObjects;
using Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject;
using DataClassifications;
using VELRENIA.Data;
using VELRENIA.General;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Linq;
using VELRENIA.Text;
using ActiveDays = DataClassifications.Period.ActiveDays;

namespace Selfscan.Extensions.Providers
{
    [Serializable]
    public class DictionaryPropertyMatchingCriteria
    {
        public int Priority;
        public List<PropertyMatchingCriteria> MatchCriteria;

        public DictionaryPropertyMatchingCriteria(int nPriority, List<PropertyMatchingCriteria> nMatchCriteria)
        {
            this.Priority = nPriority;
            this.MatchCriteria = nMatchCriteria;
        }
    }

    [Serializable]
    public class MediaXML : IInfoProvider, IDataAccess
    {
        #region Declare Everything
        private List<MatchingObjectCollection> _promoCollection;
        /// <summary>
        /// Priority to distinct definitions, filled by ExtractPromoCollection. GetInformation
        /// indexes this with every entry of _priorityOrder, so the two must hold the same
        /// priorities or a KeyNotFoundException follows.
        /// </summary>
        private SerializableDictionary<int, List<PropertyMatchDefinition>> _matchPrioritiesCollection = new SerializableDictionary<int, List<PropertyMatchDefinition>>(); 
        /// <summary>
        /// Ascending after extraction, so lower numbers are searched first.
        /// </summary>
        private List<int> _priorityOrder = new List<int>();
        /// <summary>
        /// When false, GetInformation drops items whose key is not an existing file, except
        /// HardwareEffect items.
        /// </summary>
        private bool _ignoreFileExistance;
        /// <summary>
        /// When true, GetInformation stops after the first priority that leaves at least one item.
        /// </summary>
        private bool _onlyReturnHighesPriority;
        private string _imagePath;
        /// <summary>
        /// Rebuilt on every identifier-free GetInformation call and cleared by
        /// ExtractPromoCollection.
        /// </summary>
        private List<InfoItem> _nonVariableItems = null; 
        #endregion

        #region Properties
        public List<MatchingObjectCollection> PromoCollection
        {
            get { return _promoCollection; }
            set { _promoCollection = value; }
        }

        public string ImagePath
        {
            get { return _imagePath; }
            set { _imagePath = value; }
        }

        public bool OnlyReturnHighesPriority
        {
            get { return _onlyReturnHighesPriority; }
            set { _onlyReturnHighesPriority = value; }
        }

        public bool IgnoreFileExistance
        {
            get { return _ignoreFileExistance; }
            set { _ignoreFileExistance = value; }
        }

        public List<int> PriorityOrder
        {
            get { return _priorityOrder; }
            set { _priorityOrder = value; }
        }

        public SerializableDictionary<int, List<PropertyMatchDefinition>> MatchPrioritiesCollection
        {
            get { return _matchPrioritiesCollection; }
            set { _matchPrioritiesCollection = value; }
        } 
        #endregion

        #region Constructors
        public MediaXML() { }
        /// <summary>
        /// Loads and extracts the XML file immediately and turns off file-existence checks. The
        /// image path is not set by this constructor.
        /// </summary>
        public MediaXML(string XMLFilePath, bool nOnlyReturnHighesPriority)
        {
            _ignoreFileExistance = true;
            _onlyReturnHighesPriority = nOnlyReturnHighesPriority;
            ExtractPromoCollection(MediaObjects.MediaXMLObject.MediaXMLObject.ReadFromXML(XMLFilePath));
        }

        /// <summary>
        /// Does not load any promotions. ExtractPromoCollection must run, or PromoCollection must
        /// be set, before GetInformation, which enumerates _promoCollection.
        /// </summary>
        public MediaXML(string nImagePath, bool nIgnoreFileExistance, bool nOnlyReturnHighesPriority)
        {
            this._imagePath = nImagePath;
            this._ignoreFileExistance = nIgnoreFileExistance;
            this._onlyReturnHighesPriority = nOnlyReturnHighesPriority; 
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Parses XML text through ReadFromString. Any parse exception reaches the caller.
        /// </summary>
        public static MediaObjects.MediaXMLObject.MediaXMLObject CreateFromString(string nXMLstring)
        {
            try
            { return MediaObjects.MediaXMLObject.MediaXMLObject.ReadFromString(nXMLstring); }
            catch (Exception er)
            { throw er; }
        }

        /// <summary>
        /// Fetches the URI with a blocking web request, reads the whole body as text and parses it.
        /// The casts require the request and response to be HTTP types, so another scheme fails
        /// with InvalidCastException.
        /// </summary>
        public static MediaObjects.MediaXMLObject.MediaXMLObject ReadFromUri(Uri uri)
        {
            try
            {
                using (Stream data = ((HttpWebResponse)((HttpWebRequest)WebRequest.Create(uri)).GetResponse()).GetResponseStream())
                using (StreamReader rd = new StreamReader(data))
                { return CreateFromString(rd.ReadToEnd()); }
            }
            catch (Exception er)
            { throw er; }
        }

        /// <summary>
        /// Returns null for a missing file instead of throwing, so callers must check the result
        /// before extracting.
        /// </summary>
        public static MediaObjects.MediaXMLObject.MediaXMLObject ReadXMLFile(string nFilePath)
        {
            try
            {
                if (new FileInfo(nFilePath).Exists)
                { return MediaObjects.MediaXMLObject.MediaXMLObject.ReadFromXML(nFilePath); }
                return null;
            }
            catch (Exception er)
            { throw er; }
        }

        #endregion

        /// <summary>
        /// Collects items from every promotion for every identifier at one priority, then merges
        /// them into the shared result. Each item is keyed by its explicit string conversion.
        /// TryGetValue keeps the first item stored under a key, so items from earlier priorities or
        /// definitions win over later duplicates.
        /// </summary>
        private void GetFilesForObjectPriority(List<InfoIdentifier> identifiers, int nPriority, Dictionary<string, InfoItem> nReturnDictionary, IList<string> nLanguages, DateTime Moment)
        {
            List<InfoItem> identifiedItems = new List<InfoItem>();
            foreach (MatchingObjectCollection _promo in _promoCollection)
            {
                foreach (InfoIdentifier identifier in identifiers)
                    _promo.AddMediaFilesForMatchingPropertyValues(identifier, nPriority, identifiedItems, nLanguages, ImagePath, Moment);
            }
            foreach (InfoItem tempPath in identifiedItems)
            {
                InfoItem exists;
                if (!nReturnDictionary.TryGetValue((string)tempPath, out exists))
                    nReturnDictionary[(string)tempPath] = tempPath;
            }
        }

        /// <summary>
        /// Replaces all loaded state before rebuilding, so an exception partway through leaves only
        /// what was built up to that point. The returned list is created empty here.
        /// </summary>
        public List<string> ExtractPromoCollection(MediaObjects.MediaXMLObject.MediaXMLObject nCollection)
        {
            List<string> Identifiers = new List<string>();
            _promoCollection = new List<MatchingObjectCollection>();
            _nonVariableItems = null;
            _matchPrioritiesCollection = new SerializableDictionary<int, List<PropertyMatchDefinition>>();
            _priorityOrder = new List<int>();

            // Reused as the current priority in both loops below.
            int i = int.MaxValue;
            DateTime start = DateTime.Now;
            DateTime end = DateTime.Now;
            ActiveDays activeList;
            SerializableDictionary<string, List<MediumObject>> filePaths = null;
            SerializableDictionary<int, List<MatchingObject>> promotionItem = null;
            PropertyMatchingCriteria tempCriteria;
            foreach(PropertyMatchingCriteria singleCriteria in nCollection.PrioList.Criterias)
            {
                // Criteria at int.MaxValue, such as an age-limit criterion left at its default,
                // add no priority. Rules filed under that priority are therefore never queried by
                // GetInformation.
                if (singleCriteria.Priority != int.MaxValue)
                {
                    tempCriteria = singleCriteria;
                    i = singleCriteria.Priority;
                    if (!_matchPrioritiesCollection.ContainsKey(i))
                        _matchPrioritiesCollection.Add(i, new List<PropertyMatchDefinition>());

                    if (!_matchPrioritiesCollection[i].Contains(tempCriteria.MatchDefinition))
                        _matchPrioritiesCollection[i].Add(tempCriteria.MatchDefinition);

                    if (!_priorityOrder.Contains(i))
                        _priorityOrder.Add(i);   
                }
            }
            // Ascending order means priority 1 is searched before priority 5.
            _priorityOrder.Sort();
            bool ShowInMyPromo = false;
            foreach (XMLPromotion tempProm in nCollection.promotions)
            {
                // Date and time strings are joined with a space and must match "yyyy-MM-dd HH:mm"
                // exactly. Otherwise ParseExact throws FormatException and aborts the whole
                // extraction.
                start = DateTime.ParseExact(tempProm.Period.StartDate + " " + tempProm.Period.StartTime, "yyyy-MM-dd HH:mm", null);
                end = DateTime.ParseExact(tempProm.Period.EndDate + " " + tempProm.Period.EndTime, "yyyy-MM-dd HH:mm", null);
                
                //only add to list if the end date of the promotion is not before today!
                if (end >= DateTime.Now)
                {
                    // Builds the weekday mask from days whose FActive is exactly "T". Only the
                    // lower-case three-letter names count, and any other name is ignored.
                    activeList = 0;
                    foreach (XMLactiveday tempDay in tempProm.Period.days)
                    {
                        if (tempDay.FActive.Equals("T"))
                        {
                            switch (tempDay.FName)
                            {
                                case "mon":
                                    activeList |= ActiveDays.Monday;
                                    break;
                                case "tue":
                                    activeList |= ActiveDays.Tuesday;
                                    break;
                                case "wed":
                                    activeList |= ActiveDays.Wednesday;
                                    break;
                                case "thu":
                                    activeList |= ActiveDays.Thursday;
                                    break;
                                case "fri":
                                    activeList |= ActiveDays.Friday;
                                    break;
                                case "sat":
                                    activeList |= ActiveDays.Saturday;
                                    break;
                                case "sun":
                                    activeList |= ActiveDays.Sunday;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // Only an exact "T" marks the promotion for the identifier-free listing.
                    if (tempProm.Show == "T")
                        ShowInMyPromo = true;
                    else
                        ShowInMyPromo = false;

                    // Keys are upper-cased and compared case-insensitively. Media with no
                    // language, or "ALL" in any case, go to the language-independent list.
                    filePaths = new SerializableDictionary<string, List<MediumObject>>(StringComparer.OrdinalIgnoreCase);
                    List<MediumObject> LanguageIndependent = new List<MediumObject>();
                    foreach (XMLMedium tempMedia in tempProm.Medium)
                    {
                        if (String.IsNullOrEmpty(tempMedia.Language) || String.Equals(tempMedia.Language, "ALL", StringComparison.CurrentCultureIgnoreCase))
                        {
                            LanguageIndependent.Add(new MediumObject(tempMedia));
                        }
                        else
                        {
                            if (!filePaths.TryGetValue(tempMedia.Language.ToUpper(), out List<MediumObject> LanguageMedia))
                            {
                                LanguageMedia = new List<MediumObject>();
                                filePaths.Add(tempMedia.Language.ToUpper(), LanguageMedia);
                            }
                            LanguageMedia.Add(new MediumObject(tempMedia));
                        }
                    }
                    
                    // A promotion with no media of any kind is skipped before its rules are read.
                    if (filePaths.Count != 0 || LanguageIndependent.Count != 0)
                    {
                        promotionItem = new SerializableDictionary<int, List<MatchingObject>>();
                        foreach (MatchTypeCollection matchCollection in tempProm.Identification.SubIdentifiers)
                        {
                            // Each operator with at least one value adds one rule per value under
                            // the sub-identifier's criterion priority. For example, Equals with
                            // ["123","456"] at priority 2 adds two rules to promotionItem[2]. Null
                            // collections and empty value lists add nothing.
                            if (matchCollection != null && matchCollection.matchestypes.Count != 0)
                            {
                                foreach (MatchOpperator tempType in matchCollection.matchestypes.Keys)
                                {
                                    if (matchCollection.matchestypes[tempType].Count > 0)
                                    {
                                        i = matchCollection.Match.Priority;
                                        if (!promotionItem.ContainsKey(i))
                                            promotionItem.Add(i, new List<MatchingObject>());

                                        foreach (string tempValue in matchCollection.matchestypes[tempType])
                                            promotionItem[i].Add(new MatchingObject(matchCollection.Match.MatchDefinition, tempValue, tempType));
                                    }
                                }
                            }
                        }
                        // A promotion is kept only if at least one rule was created.
                        if (promotionItem.Count != 0)
                        {
                            MatchingObjectCollection addCollection = new MatchingObjectCollection(start, end, filePaths, promotionItem, (int)activeList, ShowInMyPromo, LanguageIndependent, tempProm.Department);
                            _promoCollection.Add(addCollection);
                        }
                    }
                }
            }
            return Identifiers;
        }

        #region Interface Implementation IInfoProvider
        public IEnumerable<InfoItem> GetInformation(IDataAccessContext context, IList<string> acceptedLanguages, IList<InfoType> acceptedInfoTypes, params InfoIdentifier[] identifiers)
        {
            // An empty type list accepts everything. A non-empty list without any of the three
            // advertisement types returns nothing. The list only gates the call: returned items
            // are not filtered by type.
            if (!acceptedInfoTypes.Contains(InfoType.AdvertisementVideo) && !acceptedInfoTypes.Contains(InfoType.AdvertisementImage) && !acceptedInfoTypes.Contains(InfoType.AdvertisementAudio)
                && acceptedInfoTypes.Count > 0)
            {
                return new List<InfoItem>();
            }
            // With no identifiers, gathers the media of every promotion flagged for display, using
            // paths as keys so duplicate paths collapse to one item.
            if (identifiers.Length == 0)
            {
                {
                    Dictionary<string, InfoItem> returnItems = new Dictionary<string, InfoItem>();
                    foreach (MatchingObjectCollection _promo in _promoCollection)
                    {
                        if (_promo.ShowInMyPromo)
                        {
                            _promo.AddNonVariableMediaFiles(returnItems, acceptedLanguages, _imagePath, _promo.Department);
                        }
                    }
                    _nonVariableItems = new List<InfoItem>(returnItems.Values);
                }
                return _nonVariableItems;
            }

            List<InfoIdentifier> barcodeIdentifiers = new List<InfoIdentifier>();
            List<InfoIdentifier> combinationIdentifiers = new List<InfoIdentifier>();
            List<InfoIdentifier> itemNumberIdentifiers = new List<InfoIdentifier>();
            List<InfoIdentifier> departmentIdentifiers = new List<InfoIdentifier>();
            List<InfoIdentifier> priceIdentifiers = new List<InfoIdentifier>();
            List<InfoIdentifier> ageLimitIdentifiers = new List<InfoIdentifier>();
            List<InfoIdentifier> eventIdentifiers = new List<InfoIdentifier>();
            List<InfoIdentifier> possibleCombinationIdentifiers = new List<InfoIdentifier>();
            List<InfoIdentifier> hitCombinationIdentifiers = new List<InfoIdentifier>();
            // Identifiers of types not listed below are ignored.
            foreach (InfoIdentifier identifier in identifiers)
            {
                switch (identifier.Type)
                {
                    case InfoIdentifierType.Barcode:
                        barcodeIdentifiers.Add(identifier);
                        break;
                    case InfoIdentifierType.PromotionReferenceId:
                        combinationIdentifiers.Add(identifier);
                        break;
                    case InfoIdentifierType.ItemReferenceId:
                        itemNumberIdentifiers.Add(identifier);
                        break;
                    case InfoIdentifierType.Department:
                        departmentIdentifiers.Add(identifier);
                        break;
                    case InfoIdentifierType.ItemPrice:
                        priceIdentifiers.Add(identifier);
                        break;
                    case InfoIdentifierType.AgeRequirement:
                        ageLimitIdentifiers.Add(identifier);
                        break;
                    case InfoIdentifierType.SelfscanEvent:
                        eventIdentifiers.Add(identifier);
                        break;
                    case InfoIdentifierType.PossiblePromotionReferenceId:
                        possibleCombinationIdentifiers.Add(identifier);
                        break;
                    case InfoIdentifierType.HitPromotionReferenceId:
                        hitCombinationIdentifiers.Add(identifier);
                        break;
                    default:
                        break;
                }
            }

            // One timestamp serves the whole query, so every promotion is judged at the same
            // moment.
            DateTime moment = DateTime.Now;
            Dictionary<string, InfoItem> matchedItems = new Dictionary<string, InfoItem>();
            // Items accumulate across priorities in one dictionary.
            foreach (int priority in _priorityOrder)
            {
                // Several definitions can share a priority, and each adds its identifiers' matches
                // in turn.
                foreach (PropertyMatchDefinition definition in _matchPrioritiesCollection[priority])
                {
                    // The zero value of PropertyMatchDefinition is paired with barcode
                    // identifiers.
                    if (definition == 0 && barcodeIdentifiers.Count > 0)
                        GetFilesForObjectPriority(barcodeIdentifiers, priority, matchedItems, acceptedLanguages, moment);
                    if (definition == PropertyMatchDefinition.combination && combinationIdentifiers.Count > 0)
                        GetFilesForObjectPriority(combinationIdentifiers, priority, matchedItems, acceptedLanguages, moment);
                    if (definition == PropertyMatchDefinition.department && departmentIdentifiers.Count > 0)
                        GetFilesForObjectPriority(departmentIdentifiers, priority, matchedItems, acceptedLanguages, moment);
                    if (definition == PropertyMatchDefinition.itemnr && itemNumberIdentifiers.Count > 0)
                        GetFilesForObjectPriority(itemNumberIdentifiers, priority, matchedItems, acceptedLanguages, moment);
                    if (definition == PropertyMatchDefinition.price && priceIdentifiers.Count > 0)
                        GetFilesForObjectPriority(priceIdentifiers, priority, matchedItems, acceptedLanguages, moment);
                    if (definition == PropertyMatchDefinition.agelimit && ageLimitIdentifiers.Count > 0)
                        GetFilesForObjectPriority(ageLimitIdentifiers, priority, matchedItems, acceptedLanguages, moment);
                    if (definition == PropertyMatchDefinition.selfscanevent && eventIdentifiers.Count > 0)
                        GetFilesForObjectPriority(eventIdentifiers, priority, matchedItems, acceptedLanguages, moment);
                    if (definition == PropertyMatchDefinition.possiblecombination && possibleCombinationIdentifiers.Count > 0)
                        GetFilesForObjectPriority(possibleCombinationIdentifiers, priority, matchedItems, acceptedLanguages, moment);
                    if (definition == PropertyMatchDefinition.hitcombination && hitCombinationIdentifiers.Count > 0)
                        GetFilesForObjectPriority(hitCombinationIdentifiers, priority, matchedItems, acceptedLanguages, moment);
                }

                // This check runs after each priority, before the early exit. A priority whose
                // items are all missing files leaves the count at zero, so the search continues to
                // the next priority.
                if (!_ignoreFileExistance)
                {
                    // The keys are copied first because removing entries while enumerating Keys
                    // would throw InvalidOperationException.
                    foreach (string filePath in new List<string>(matchedItems.Keys))
                    {
                        if (!File.Exists(filePath) && !matchedItems[filePath].Type.Equals(InfoType.HardwareEffect))
                            matchedItems.Remove(filePath);
                    }
                }

                // With priorities [1, 5], any surviving item from priority 1 ends the search and
                // priority 5 is never consulted.
                if (matchedItems.Count > 0 && _onlyReturnHighesPriority)
                    break;
            }
            return new List<InfoItem>(matchedItems.Values);
        }
        #endregion

        #region Interface Implementation IDataAccess
        /// <summary>
        /// Returns a new context on each call; it holds no state.
        /// </summary>
        public IDataAccessContext CreateContext()
        {
            return new MediaXMLAccessContext();
        }

        private sealed class MediaXMLAccessContext : IDataAccessContext
        {
            #region IDataAccessContext Members

            public void Dispose()
            {

            }

            #endregion
        }
        #endregion
    }
}

/*
 * Represents one promotion: its validity window, an active-weekday bitmask, media lists per
 * language plus a language-independent list, and matching rules grouped by priority.
 * ResetActivation works out whether the promotion is live at a moment and caches that answer per
 * moment. AddMediaFilesForMatchingPropertyValues calls ResetActivation, then looks for the first
 * rule at the requested priority that matches an identifier. On a match it expands every media
 * entry for each requested language, filling the %language% and %value% placeholders into paths
 * under the image path. AddNonVariableMediaFiles instead gathers only entries that need no
 * identifier value, keyed by path.
 */
using VELRENIA.General;
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using VELRENIA.Text;
using ActiveDays = DataClassifications.Period.ActiveDays;

namespace Selfscan.Extensions.Providers.MediaObjects
{
    [Serializable]
    public class MatchingObjectCollection
    {
        private DateTime _startDate;
        private DateTime _endDate;
        private int _activeDayList;
        /// <summary>
        /// When built by MediaXML, this dictionary compares keys case-insensitively and stores them
        /// upper-cased. Entries for languages that are not requested are never read.
        /// </summary>
        private SerializableDictionary<string, List<MediumObject>> _mediaFilesByLanguage;
        private List<MediumObject> _languageIndependentMedia;
        /// <summary>
        /// Maps a priority to its rules. Within one list, a single matching rule is enough to emit
        /// the promotion's media.
        /// </summary>
        private SerializableDictionary<int, List<MatchingObject>> _matchingObjectsByPriority;
        private bool _showInMyPromo;
        private string _department;

        /// <summary>
        /// Placeholder replaced with the requested language code when building a path.
        /// </summary>
        private const string _replaceLanguage = "%language%";
        /// <summary>
        /// Placeholder replaced with the matched identifier's value. Files containing it are left
        /// out of the identifier-free listing.
        /// </summary>
        private const string _replaceValue = "%value%";
        /// <summary>
        /// Cache key for ResetActivation. If the requested moment equals this value, including the
        /// DateTime default before any call, the stored flag is returned without recomputation.
        /// </summary>
        private DateTime _selectedMoment;
        private bool _currentlyActive;

        public bool ShowInMyPromo
        {
            get { return _showInMyPromo;            }
            set { _showInMyPromo = value;           }
        }

        public List<MediumObject> LanguageIndependentMedia
        {
            get { return _languageIndependentMedia;         }
            set { _languageIndependentMedia = value;        }
        }

        public SerializableDictionary<int, List<MatchingObject>> MatchingObjectsByPriority
        {
            get { return _matchingObjectsByPriority;        }
            set { _matchingObjectsByPriority = value;       }
        }

        public SerializableDictionary<string, List<MediumObject>> MediaFilesByLanguage
        {
            get { return _mediaFilesByLanguage;         }
            set { _mediaFilesByLanguage = value;        }
        }
        
        public int ActiveDayList
        {
            get { return _activeDayList;        }
            set { _activeDayList = value;       }
        }

        public DateTime EndDate
        {
            get { return _endDate;      }
            set { _endDate = value;     }
        }

        public DateTime StartDate
        {
            get { return _startDate;        }
            set { _startDate = value;       }
        }

        public string Department
        {
            get { return _department; }
            set { _department = value; }
        }

        public MatchingObjectCollection()
        { }
        public MatchingObjectCollection(DateTime nStartDate, DateTime nEndDate, SerializableDictionary<string, List<MediumObject>> nPromotionMediaFiles, SerializableDictionary<int, List<MatchingObject>> nPromotionItems, int nActivedays, bool nShowInMyPromo, List<MediumObject> nLanguageIndependentMedia, string department)
        {
            this._startDate = nStartDate;
            this._endDate = nEndDate;
            this._mediaFilesByLanguage = nPromotionMediaFiles;
            this._matchingObjectsByPriority = nPromotionItems;
            this._activeDayList = nActivedays;
            this._showInMyPromo = nShowInMyPromo;
            this._languageIndependentMedia = nLanguageIndependentMedia;
            this._department = department;
        }

        /// <summary>
        /// Live means the moment falls inside the inclusive start-to-end range and the moment's
        /// weekday bit is set in _activeDayList. Sunday (DayOfWeek 0) uses the ActiveDays.Sunday
        /// value. Any other day d uses 2^(d-1): Wednesday (3) gives 4, so with _activeDayList = 5
        /// the check 5 &amp; 4 == 4 makes the promotion live.
        /// </summary>
        public bool ResetActivation(DateTime Moment)
        {
            if (_selectedMoment != Moment)
            {
                _selectedMoment = Moment;
                if (_startDate <= _selectedMoment && _endDate >= _selectedMoment)
                {
                    int _cweekday = 0;
                    if ((int)_selectedMoment.DayOfWeek == 0)
                        _cweekday = (int)ActiveDays.Sunday;
                    else
                    {
                        _cweekday = (int)Math.Pow(2, (int)_selectedMoment.DayOfWeek - 1);
                    }
                    if (((int)_activeDayList & _cweekday) == _cweekday)
                        _currentlyActive = true;
                    else
                        _currentlyActive = false;
                }
                else
                    _currentlyActive = false;
            }
            return _currentlyActive;    // because we may call reset several times when requesting more then one type
        }
       
        /// <summary>
        /// Walks the requested languages in order and adds matching media for each, then adds the
        /// language-independent media with an empty language. Entries are keyed by path, so a later
        /// entry with the same path replaces an earlier one.
        /// </summary>
        public void AddNonVariableMediaFiles(Dictionary<string, InfoItem> nReturnCollection, IList<string> nLanguages, string nImagePath, string department)
        {
            foreach (string language in nLanguages)
            {
                List<MediumObject> LanguageMediaFiles;
                if (_mediaFilesByLanguage.TryGetValue(language, out LanguageMediaFiles))
                {
                    RetrieveCompleetImages(LanguageMediaFiles, nReturnCollection, language, nImagePath, department);
                }
            }
            RetrieveCompleetImages(_languageIndependentMedia, nReturnCollection, "", nImagePath, department);
        }

        private void RetrieveCompleetImages(List<MediumObject> nMediaFiles, Dictionary<string, InfoItem> nListToAdd, string nLanguage, string nPath, string department)
        {
            foreach (MediumObject medFile in nMediaFiles)
            {
                // Files needing %value% are skipped because this path has no identifier to fill
                // them.
                if (medFile.FileName.IndexOf(_replaceValue) == -1)
                {
                    // A %language% file is only usable when a language is supplied.
                    // Language-independent calls pass "", so such files are skipped there. For
                    // example, "promo_%language%.png" with "EN" becomes "promo_EN.png" under
                    // nPath.
                    if (medFile.FileName.IndexOf(_replaceLanguage) == -1 || !String.IsNullOrEmpty(nLanguage))
                    {
                        string filepath = Path.Combine(nPath, medFile.FileName.Replace(_replaceLanguage, nLanguage));
                        // The indexer assignment overwrites a duplicate path instead of throwing
                        // as Add would.
                        nListToAdd[filepath] = new InfoItem(medFile.InfoType, new InfoIdentifier(InfoIdentifierType.None, null), nLanguage, filepath, medFile.Message, medFile.Title, medFile.Barcode, department);
                    }
                }
            }
        }

        /// <summary>
        /// The activation check runs first, and the &amp;&amp; skips the rule lookup when the
        /// promotion is not live. The break after the first matching rule emits the media once per
        /// identifier, even when several rules would match.
        /// </summary>
        public void AddMediaFilesForMatchingPropertyValues(InfoIdentifier identifier, int nPriority, List<InfoItem> nReturnList, IList<string> nLanguages, string nImagePath, DateTime Moment)
        {
            List<MatchingObject> promotionItems;

            if (this.ResetActivation(Moment) && _matchingObjectsByPriority.TryGetValue(nPriority, out promotionItems))
            {
                foreach (MatchingObject item in promotionItems)
                {
                    if (item.MatchesObject(identifier))
                    {
                        GenerateMediaFiles(identifier, nReturnList, nLanguages, nPriority, nImagePath);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// For each requested language, adds that language's media first and then the
        /// language-independent media. The independent entries are therefore added once per
        /// language, each tagged and placeholder-filled with that language. Duplicates in the list
        /// are left for the caller to drop.
        /// </summary>
        private void GenerateMediaFiles(InfoIdentifier identifier, List<InfoItem> listToAdd, IList<string> nLanguages, int nPriority, string nImagePath)
        {
            foreach (string language in nLanguages)
            {
                List<MediumObject> LanguageMediaFiles;
                if (_mediaFilesByLanguage.TryGetValue(language, out LanguageMediaFiles))
                {
                    ReplacePropertyTags(nImagePath, identifier, language, nPriority, listToAdd, LanguageMediaFiles);    
                }
                if (_languageIndependentMedia.Count > 0)
                    ReplacePropertyTags(nImagePath, identifier, language, nPriority, listToAdd, _languageIndependentMedia);
            }
        }

        /// <summary>
        /// Adds one item per media entry. Identifiers reaching here have a non-null value, since
        /// MatchesObject rejects null. For example, "%value%_%language%.jpg" with value "8712345"
        /// and language "NL" becomes "8712345_NL.jpg" under nPath.
        /// </summary>
        private void ReplacePropertyTags(string nPath, InfoIdentifier identifier, string language, int nPriority, List<InfoItem> listToAdd, List<MediumObject> mediaFiles)
        {
            foreach (MediumObject medFile in mediaFiles)
            {
                string newpath;
                if (medFile.InfoType == InfoType.HardwareEffect)
                {
                    // HardwareEffect entries keep their file name unchanged, with no base path and
                    // no placeholder substitution.
                    newpath = medFile.FileName;
                }
                else
                {
                    newpath = Path.Combine(nPath, medFile.FileName.Replace(_replaceLanguage, language).Replace(_replaceValue, identifier.Value));
                }
                listToAdd.Add(new InfoItem(medFile.InfoType, new InfoIdentifier[] { identifier }, language, newpath, nPriority, "", medFile.Message, medFile.Title, medFile.Barcode));
            }
        }
    }
}

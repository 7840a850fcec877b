using System;

// ReSharper disable once CheckNamespace

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Represents a description of an item, in a certain language.
    /// </summary>
    public struct ItemDescription
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemDescription"/> struct. 
        /// </summary>
        /// <param name="type">The type of the description.</param>
        /// <param name="language">The language name.</param>
        /// <param name="description">The text.</param>
        public ItemDescription(ItemDescriptionType type, string language, string description)
            : this()
        {
            this.Type = type;
            this.Language = language;
            this.Description = description;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemDescription"/> struct. 
        /// </summary>
        /// <param name="language">The language name.</param>
        /// <param name="description">The text.</param>
        public ItemDescription(string language, string description)
            : this()
        {
            this.Type = ItemDescriptionType.Default;
            this.Language = language;
            this.Description = description;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemDescription"/> struct.
        /// </summary>
        /// <param name="description">The description.</param>
        public ItemDescription(string description)
            : this()
        {
            this.Type = ItemDescriptionType.Default;
            this.Language = null;
            this.Description = description;
        }

        /// <summary>
        /// Gets the language of this description, e.g. "en-US" or "en-GB".
        /// </summary>
        public string Language { get; private set; }

        /// <summary>
        /// Gets the type of this item description.
        /// </summary>
        public ItemDescriptionType Type { get; private set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Conversion operator to string type.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <returns>Description.</returns>
        public static implicit operator string(ItemDescription description)
        {
            return description.Description;
        }

        /// <summary>
        /// Finds the matching description from a list of descriptions, which best matches the given language and type.
        /// </summary>
        /// <param name="descriptions">The descriptions.</param>
        /// <param name="type">The type.</param>
        /// <param name="preferredLanguage">The preferred language.</param>
        /// <param name="defaultLanguage">The default language.</param>
        /// <param name="description">The description.</param>
        /// <returns>Returns true if found, otherwise false.</returns>
        public static bool TryGetDescription(ItemDescription[] descriptions, ItemDescriptionType type, string preferredLanguage, string defaultLanguage, out string description)
        {
            description = null;
            if (descriptions == null)
            {
                return false;
            }

            const int LanguageExact = 3;
            const int LanguageDefault = 4;
            const int LanguageNone = 1;

            const int TypeMatching = 2;
            const int TypeSemi = 1;

            int rating = 0;
            foreach (var desc in descriptions)
            {
                int languageScore;
                if (string.IsNullOrEmpty(desc.Language))
                {
                    languageScore = LanguageNone;
                }
                else if (desc.Language.Equals(preferredLanguage, StringComparison.OrdinalIgnoreCase))
                {
                    languageScore = LanguageExact + LanguageDefault;
                }
                else if (desc.Language.Equals(defaultLanguage, StringComparison.OrdinalIgnoreCase))
                {
                    languageScore = LanguageDefault;
                }
                else
                {
                    continue;
                }

                if (desc.Type == type)
                {
                    languageScore += TypeMatching;
                }
                else if (desc.Type == ItemDescriptionType.Default || type == ItemDescriptionType.Default)
                {
                    languageScore += TypeSemi;
                }

                if (rating < languageScore)
                {
                    rating = languageScore;
                    description = desc.Description;
                }

                if (languageScore == LanguageExact + LanguageDefault + TypeMatching)
                {
                    break;
                }
            }

            return description != null;
        }
    }
}

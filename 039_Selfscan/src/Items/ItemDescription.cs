using System;

namespace Selfscan.Items
{
    /// <summary>
    /// Language specific description, optimally of about 25 characters.
    /// Whether an item is actually (visually) described on non-English receipts is, and needs to be, dependent on many factors, including store-specific choices.
    /// Most often, discouraged languages (based on store properties) may still be used by a customer if specified by the customer. The item descriptions are not expected to be mutually exclusive.
    /// We need to factor in a potential change in the future that an item might contain a description, though not better or even not match the receipt language of an experienced customer.
    /// </summary>
    public struct ItemDescription
    {
        /// <summary>
        /// Creates a description of a particular type for a specified language (that doesn't require ISO3166 specification)
        /// </summary>
        /// <param name="type">The type of description being described</param>
        /// <param name="language">The ISO639-1 language name</param>
        /// <param name="description">The language-specific description</param>
        public ItemDescription(ItemDescriptionType type, String language, String description)
            : this()
        {
            this.Type = type;
            this.Language = language;
            this.Description = description;
        }

        /// <summary>
        /// Creates a default description for a specified language
        /// </summary>
        /// <param name="language">The ISO639-1 language name</param>
        /// <param name="description">The language-specific description</param>
        public ItemDescription(String language, String description)
            : this()
        {
            this.Type = ItemDescriptionType.Default;
            this.Language = language;
            this.Description = description;
        }

        /// <summary>
        /// Creates an unspecified description, generally a source-provided English description of (one) unspecified time in the supported item database life.
        /// </summary>
        /// <param name="description">The source-provided description</param>
        public ItemDescription(String description)
            : this()
        {
            this.Type = ItemDescriptionType.Default;
            this.Language = null;
            this.Description = description;
        }


        /// <summary>
        /// The ISO639-1 language name, e.g."eng" for English.<see cref="http://en.wikipedia.org/wiki/ISO_639-1#Alphabetical_list"/>
        /// </summary>
        public String Language { get; private set; }

        /// <summary>
        /// The type, so far only intended to distinguish daily descriptions from regular descriptions.
        /// </summary>
        public ItemDescriptionType Type { get; private set; }

        /// <summary>
        /// The actual description for a particular language
        /// </summary>
        public String Description { get; private set; }

        /// <summary>
        /// Combines verbosity and Implicit casting to string for exchangeability.
        /// </summary>
        /// <param name="description">The contents of a description</param>
        public static implicit operator String(ItemDescription description)
        {
            return description.Description;
        }

        /// <summary>
        /// Tries to look up description for item based on item description type and language specified.
        /// </summary>
        /// <param name="descriptions">Available descriptions for a particular item</param>
        /// <param name="type">The description type to look up</param>
        /// <param name="preferredLanguage">The language preferably found</param>
        /// <param name="defaultLanguage">The advised language to use if the preferred language is not found</param>
        /// <param name="description">The description, if found.</param>
        /// <returns>True when a (maximum) match for language was foundand a non-null description was provided, else false.</returns>
        public static bool TryGetDescription(ItemDescription[] descriptions, ItemDescriptionType type, String preferredLanguage, String defaultLanguage, out String description)
        {
            description = null;
            if (descriptions == null)
            {
                return false;
            }

            int bestScore = 0;
            foreach (var each in descriptions)
            {
                int score;
                if (String.IsNullOrEmpty(each.Language))
                {
                    score = 1;
                }
                else if (each.Language.Equals(preferredLanguage, StringComparison.OrdinalIgnoreCase))
                {
                    score = 7;
                }
                else if (each.Language.Equals(defaultLanguage, StringComparison.OrdinalIgnoreCase))
                {
                    score = 4;
                }
                else
                {
                    continue;
                }

                if (each.Type == type)
                {
                    score += 2;
                }
                else if (each.Type == ItemDescriptionType.Default || type == ItemDescriptionType.Default)
                {
                    // A default description partially matches any other type
                    score += 1;
                }

                if (bestScore < score)
                {
                    bestScore = score;
                    description = each.Description;
                    if (score == 7 + 2) // Shortcut the best result 
                    {
                        break;
                    }
                }
            }

            return description != null;
        }
    }
}

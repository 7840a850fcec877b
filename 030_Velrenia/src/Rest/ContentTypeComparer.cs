using System.Collections.Generic;

namespace Rest
{
    /// <summary>
    /// This class is necessary to get a matching serializer for a content-type with subtype:
    /// e.g. application/xml matches serializer with application/xml+blueprint key.
    /// This cannot be done while inserting key-value pairs into dictionary, however, 
    /// checking if strings are equal or one is contained in another is due here. 
    /// This comparer should be maintained whenever another key is added to the serializers dictionary with its subtypes(prefix:e.g. +xxx)
    /// </summary>
    internal class ContentTypeComparer : IEqualityComparer<string> {

        /// <summary>
        /// When inserting into dictionary, use the method to compare contenttypes/keys.
        /// </summary>
        /// <param name="x">one string</param>
        /// <param name="y">the other string</param>
        /// <returns>if one is contained in each other, they are equal, otherwise they are not equal</returns>
        public bool Equals(string x, string y)
        {
            return x.Contains(y) || y.Contains(x);
        }

        /// <summary>
        /// Whenever dictionary has to find a matching given string, build hashString from scratch with available 
        /// serializers(with content-type subtypes)
        /// </summary>
        /// <param name="obj">the string to obtain a hash</param>
        /// <returns>the hashcode based on the matching serializer, the objects hashcode if nothing matches</returns>
        public int GetHashCode(string obj)
        {
            string toSearch = obj.ToLower();
            if (toSearch.Contains("application/xml+blueprint"))
            {
                return "application/xml".GetHashCode();
            }
            else if (toSearch.Contains("application/json"))
            {
                return "application/json".GetHashCode();
            }
            else if (toSearch.Contains("application/xml"))
            {
                return "application/xml".GetHashCode();
            }
            else if (toSearch.Contains("text/xml"))
            {
                return "text/xml".GetHashCode();
            }

            return obj.GetHashCode();

        }

    }
}

/*
 * Stores the match values for one criterion, grouped by operator. A dictionary keyed by
 * MatchOpperator holds one string list per operator, and the five XML-facing properties read and
 * write its entries. Subclasses assign Match in their constructors to say which property the
 * values apply to.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class MatchTypeCollection
    {
        [XmlIgnore]
        public PropertyMatchingCriteria Match;

        [XmlIgnore]
        public Dictionary<MatchOpperator, List<String>> matchestypes = new Dictionary<MatchOpperator, List<string>>();

        [XmlElement("equals")]
        public List<String> EqualsTo
        {
            get
            {
                // Returns null rather than an empty list when the key is absent. After
                // construction all five keys exist, so this happens only if the dictionary is
                // changed directly.
                if (matchestypes.ContainsKey(MatchOpperator.Equals))
                    return matchestypes[MatchOpperator.Equals];

                return null;
            }

            set
            {
                // Assigning replaces the whole list and stores null as is;
                // XMLIdentifiers.ShouldSerialize needs every list to be non-null.
                matchestypes[MatchOpperator.Equals] = value;
            }
        }

        [XmlElement("notequals")]
        public List<String> NotEquals
        {
            get
            {
                if (matchestypes.ContainsKey(MatchOpperator.NotEquals))
                    return matchestypes[MatchOpperator.NotEquals];

                return null;
            }

            set
            {
                matchestypes[MatchOpperator.NotEquals] = value;
            }
        }

        [XmlElement("greaterthan")]
        public List<String> GreaterThan
        {
            get
            {
                if (matchestypes.ContainsKey(MatchOpperator.GreaterThan))
                    return matchestypes[MatchOpperator.GreaterThan];

                return null;
            }

            set
            {
                matchestypes[MatchOpperator.GreaterThan] = value;
            }
        }

        [XmlElement("lessthan")]
        public List<String> LessThan
        {
            get
            {
                if (matchestypes.ContainsKey(MatchOpperator.LessThan))
                    return matchestypes[MatchOpperator.LessThan];

                return null;
            }

            set
            {
                matchestypes[MatchOpperator.LessThan] = value;
            }
        }

        [XmlElement("like")]
        public List<String> Like
        {
            get
            {
                if (matchestypes.ContainsKey(MatchOpperator.Like))
                    return matchestypes[MatchOpperator.Like];

                return null;
            }

            set
            {
                matchestypes[MatchOpperator.Like] = value;
            }
        }

        /// <summary>
        /// Starts every operator with an empty list, so the getters return non-null lists and
        /// operators with no values produce no XML elements.
        /// </summary>
        public MatchTypeCollection()
        {
            EqualsTo = new List<string>();
            GreaterThan = new List<string>();
            LessThan = new List<string>();
            Like = new List<string>();
            NotEquals = new List<string>();
        }
    }
}

/*
 * Holds one matching rule (a criterion, a text value and a set of operator flags) and tests an
 * identifier's value against it. MatchesObject tries each operator whose flag is set, in a fixed
 * order, and returns true on the first test that passes, so combined flags act as an OR. Wildcard
 * and equality tests use the text value directly. Ordering tests go through CompareValues, which
 * compares numerically when both sides parse as integers and as text otherwise.
 */
using VELRENIA.Text;
using System;

namespace Selfscan.Extensions.Providers.MediaObjects
{
    [Serializable]
    public class MatchingObject
    {

        #region declare everything
        private PropertyMatchDefinition FPropertyMatchDefinition;
        private string FMatchValue;
        private MatchOpperator FMatchType;
        private object FMatchRawValue; 
        #endregion
        #region properties
        public PropertyMatchDefinition MatchCriteria
        {
            get
            {
                return FPropertyMatchDefinition;
            }
            set
            {
                FPropertyMatchDefinition = value;
            }
        }

        public string MatchValue
        {
            get
            {
                return FMatchValue;
            }
            set
            {
                FMatchValue = value;
            }
        }
        public MatchOpperator MatchType
        {
            get
            {
                return FMatchType;
            }
            set
            {
                FMatchType = value;
            }
        }

        public object MatchRawValue
        {
            get
            {
                return FMatchRawValue;
            }
            set
            {
                FMatchRawValue = value;
            }
        } 
        #endregion

        public MatchingObject()
        { }

        public MatchingObject(PropertyMatchDefinition nPropertyMatchDefinition, string nValue, MatchOpperator nMType)
        {
            FPropertyMatchDefinition = nPropertyMatchDefinition;
            FMatchValue = nValue;
            FMatchType = nMType;
        }

        /// <summary>
        /// Returns the sign of identifier versus match value. For "10" against "9", both parse, so
        /// 10.CompareTo(9) gives a positive result. The text fallback would give a negative one,
        /// because '1' sorts before '9'. Any conversion failure, including a non-numeric string or
        /// an out-of-range number, drops to the text comparison.
        /// </summary>
        private int CompareValues(InfoIdentifier identifier)
        {
            try
            {
                int identifierValue = Convert.ToInt32(identifier.Value);
                int matchValue = Convert.ToInt32(FMatchValue);
                return identifierValue.CompareTo(matchValue);
            }
            catch
            {
                return identifier.Value.CompareTo(FMatchValue);
            }
        }

        public bool MatchesObject(InfoIdentifier identifier)
        {
            // A null value never matches, whatever the operators. This guard also keeps the null
            // out of the string calls below.
            string identifierValue = identifier.Value; 

            if (identifierValue == null)
                return false;
 
            // '%' in the stored value is rewritten to '*' before the wildcard test, so "AB%" is
            // matched as "AB*", ignoring case.
            if ((FMatchType & MatchOpperator.Like) == MatchOpperator.Like && Wildcards.IsMatch(identifierValue, FMatchValue.Replace('%', '*'), StringComparison.OrdinalIgnoreCase))
                return true;

            if ((FMatchType & MatchOpperator.NotEquals) == MatchOpperator.NotEquals && !identifierValue.Equals(FMatchValue, StringComparison.OrdinalIgnoreCase))
                return true;

            // NotEquals and Equals compare with ordinal case-insensitive rules, so "abc" equals
            // "ABC". If both flags are set, every non-null value passes.
            if ((FMatchType & MatchOpperator.Equals) == MatchOpperator.Equals && identifierValue.Equals(FMatchValue, StringComparison.OrdinalIgnoreCase))
                return true;

            // GreaterThan together with Equals gives greater-or-equal behaviour, because any one
            // passing branch returns true.
            if ((FMatchType & MatchOpperator.GreaterThan) == MatchOpperator.GreaterThan && CompareValues(identifier) > 0)
                return true;

            if ((FMatchType & MatchOpperator.LessThan) == MatchOpperator.LessThan && CompareValues(identifier) < 0)
                return true;

            return false;
        }
    }
}

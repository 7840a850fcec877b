/*
 * Rounds numbers so that halves go away from zero, either to a whole number or to a given number
 * of decimal places.
 */
using System;


namespace VELRENIA.Data
{
    public static class VELRENIAMath
    {
        /// <summary>
        /// Rounds a double to a specified amount of decimal places
        /// </summary>
        /// <param name="nValue">The double to be rounded</param>
        /// <param name="nDecimalPlaces">Number of decimal places</param>
        /// <returns>The rounded double</returns>
        public static double RoundCorrect(double nValue, int nDecimalPlaces)
        {
            decimal decValue = (decimal)nValue;
            
            if (nDecimalPlaces == 0)
                return RoundCorrect((double)decValue);
            if (nDecimalPlaces > 0)
            {
                // For positive places, only the fraction beyond the integer part is scaled, using decimal
                // arithmetic. For 2.345 at 2 places this gives 2 plus 34.5, which rounds to 35, so
                // 2.35. A rounded fraction of 100 carries, so 2.999 gives 3.
                long lIntPart = (long)Math.Truncate(nValue);
                decValue -= lIntPart;
                decValue *= (decimal)(Math.Pow(10, nDecimalPlaces));
                long roundedValue = RoundCorrect((double)decValue);

                return lIntPart + roundedValue / (Math.Pow(10, nDecimalPlaces));

                
            }
            // Negative places divide first and scale back: 1234 at -2 gives 12.34, then 12, then
            // 1200.
            return RoundCorrect(nValue / (Math.Pow(10, -nDecimalPlaces))) * Math.Pow(10, -nDecimalPlaces);
        }

        public static long RoundCorrect(double nValue)
        {
            // An odd floor of twice the value means the fraction is at least a half. So 2.5 gives
            // 5 and rounds up to 3, and 2.4 gives 4 and rounds down to 2. Negatives mirror this,
            // so -2.5 gives -3.
            if (nValue >= 0)
            {
                if (((long)Math.Floor(nValue * 2) % 2) == 0)
                    return (long)Math.Floor(nValue);
     
                return (long)Math.Ceiling(nValue);
            }
            //nValue < 0
            if (((long)Math.Ceiling(nValue * 2) % 2) == 0)
                return (long)Math.Ceiling(nValue);

            return (long)Math.Floor(nValue);
        }

        /// <summary>
        /// Rounds off according to mathmetic laws
        /// </summary>
        public static long SimpleRound(double nValue)
        {
            long lInt = (long)nValue;
        
            if (nValue >= 0)
            {
                // Truncation gives lInt, and a gap of a half or more moves one step away from
                // zero: 2.5 gives 3 and -2.5 gives -3.
                if (nValue - .5 < lInt)
                    return lInt;
                return lInt + 1;
            }
            //nValue < 0
            if (nValue > lInt - .5)
                return lInt;

            return lInt - 1;
        }
    }
}

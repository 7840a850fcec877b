/*
 * Helpers for BarcodeFormat: a modulo-10 check digit over a range of digits, and copying a
 * character list into a string.
 */
using System;
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes
{
	internal static class BarcodeUtil
	{
		/// <summary>
		/// Weights alternate 3 and 1 starting from the rightmost digit, and 48 is the code of '0'.
		/// Example "12": 2*3 + 1*1 = 7, so the check digit is 10-7 = 3; a sum ending in 0 gives 0.
		/// Any non-digit fails.
		/// </summary>
		public static bool TryComputeCheckDigit(IReadOnlyList<char> barcodeCharacters, int start, int length, out char checkDigit)
		{
			var multiplyWith = 3;
			var sum = 0;
			for (var i = start + length - 1; i >= start; i--)
			{
				var currentCharacter = barcodeCharacters[i];
				if (!char.IsDigit(currentCharacter))
				{
					checkDigit = (char)0;
					return false;
				}
				sum += ((int)(currentCharacter - 48)) * multiplyWith;
				multiplyWith = 4 - multiplyWith;
			}
			checkDigit = (char)(((sum % 10) == 0 ? 0 : 10 - (sum % 10)) + 48);
			return true;
		}
		internal static string CharactersToString(IReadOnlyList<Char> characters)
		{
			var length = characters.Count;
			var todo = new Char[characters.Count];
			for (var index = 0; index < length; index++)
			{
				todo[index] = characters[index];
			}
			return new string(todo);
		}
	}
}

/*
 * Parses text into TicketResult ignoring case, and throws ArgumentException quoting the input when
 * parsing fails.
 */
using Velrenia.Selfscan;
using System;

namespace Velrenia.MyScan.Core.Selfscan
{
	internal static class TicketResultEnum
	{
		public static TicketResult Parse(string value)
		{
			TicketResult tickeResult;

			if (!Enum.TryParse(value, true, out tickeResult))
			{
				throw new ArgumentException("Invalid TicketResult value (" + value + ")");
			}

			return tickeResult;
		}
	}
}

/*
 * Exception whose only constructor sets a fixed message; it adds no members.
 */
using System;

namespace VELRENIA.General.Exceptions
{
	public class NoPublicConstructorsFoundException : Exception
	{
		public NoPublicConstructorsFoundException()
			: base("No public constructors found")
		{
		}
	
	}
}

/*
 * Exception whose only constructor sets the fixed message about several public constructors.
 */
using System;

namespace VELRENIA.General.Exceptions
{
	public class MoreThanOnePublicConstructorsFoundException : Exception
	{
		
		public MoreThanOnePublicConstructorsFoundException()
			: base("More than one public constructor found")
		{
		}

		
	}
}

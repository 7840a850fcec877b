/*
 * Options for GetDelta; Default sets no callback, so unchanged array elements stay default.
 */
using System;

namespace Velrenia.DTO {
	public class GetDeltaOptions {
		public static readonly GetDeltaOptions Default = new GetDeltaOptions();

		public Func<Type, bool> UseValueWhenArrayElementsAreEqual { get; set; }
	}
}

/*
 * Thrown by ThrowIfIncompatible when received versioned data fails its checks.
 */
using System;

namespace Velrenia.DTO {
	public sealed class IncompatibleDtoException : Exception {
		public IncompatibleDtoException(string message) : base(message) { }
	}
}

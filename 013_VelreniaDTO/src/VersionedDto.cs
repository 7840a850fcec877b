/*
 * Stamps each DTO with its class name, version and minimum version when it is constructed. Setters
 * let received data replace these values, while the Get methods keep giving the current code's own
 * expectations, and ThrowIfIncompatible compares the two sets.
 */
using System;

namespace Velrenia.DTO {
	public abstract class VersionedDto {
		public VersionedDto() {
			DtoClass = GetDtoClass();
			DtoVersion = GetDtoVersion();
			DtoMinimumVersion = GetDtoMinimumVersion();
		}

		public string DtoClass { get; set; }
		public int DtoVersion { get; set; }
		public int DtoMinimumVersion { get; set; }

		protected internal abstract int GetDtoVersion();
		protected internal abstract int GetDtoMinimumVersion();
		protected internal virtual string GetDtoClass() => null;

		/// <summary>
		/// A null class on either side counts as empty; e.g. received version 3, minimum 2, passes
		/// against our version 2, minimum 1, since neither minimum exceeds the other side's
		/// version.
		/// </summary>
		public static void ThrowIfIncompatible(VersionedDto data) {
			var foundClass = data.DtoClass ?? "";
			var expectedClass = data.GetDtoClass() ?? "";
			if (!string.Equals(foundClass, expectedClass, StringComparison.Ordinal)) { throw new IncompatibleDtoException("Received DtoClass '" + foundClass + "' is not compatible with expected DtoClass '" + expectedClass + "'"); }

			var foundMinVersion = data.DtoMinimumVersion;
			var expectedVersion = data.GetDtoVersion();
			if (foundMinVersion > expectedVersion) { throw new IncompatibleDtoException("Received data requires decoder version " + foundMinVersion + ", current: " + expectedVersion); }

			var expectedMinVersion = data.GetDtoMinimumVersion();
			var foundVersion = data.DtoVersion;
			if (expectedMinVersion > foundVersion) { throw new IncompatibleDtoException("Decoder required data version " + expectedMinVersion + ", received: " + foundVersion); }
		}
	}
}

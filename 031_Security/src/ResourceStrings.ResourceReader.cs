using System;
using System.IO;

// The reader of the hidden string resource (see ResourceStrings.cs). The resource is not part of this build,
// so every read throws: no hidden string is decoded.
internal static partial class ResourceStrings
{
	private sealed partial class ResourceReader
	{
		internal Stream am() => throw NotShipped();

		internal void an() => throw NotShipped();

		internal short ay() => throw NotShipped();

		internal int az() => throw NotShipped();

		internal byte[] bb(int count) => throw NotShipped();

		private static NotSupportedException NotShipped() =>
			new NotSupportedException("The hidden string resource is not part of this build.");
	}
}

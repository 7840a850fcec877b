using System;

// Part of the shipped build's string hiding (see ResourceStrings.cs): declared so that it compiles.
// The key sequence it stood for is not rebuilt; every member throws.
internal abstract class SequenceBase<T>
{
	public IPeekableSequence<T> GetEnumerator() => throw NotShipped();

	public bool Advance() => throw NotShipped();

	public object GetCurrent() => throw NotShipped();

	public void Reset() => throw NotShipped();

	public ICursor GetCursor() => throw NotShipped();

	public void Release() => throw NotShipped();

	public T w() => throw NotShipped();

	private static NotSupportedException NotShipped() =>
		new NotSupportedException("The hidden string resource is not part of this build.");
}

// Part of the shipped build's string hiding (see ResourceStrings.cs): declared so that it compiles; it decodes nothing.
internal interface IPeekableSequence<T> : ICursorRelease
{
	T w();
}

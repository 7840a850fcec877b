using System;

// Part of the shipped build's string hiding (see ResourceStrings.cs): declared so that it compiles.
[Flags]
internal enum DecodeOptions
{
	None = 0,
	Initialized = 1
}

/*
 * Declares an int sequence type that can act as its own source, cursor and releasable enumerator.
 * Its constructor stores the starting state and the managed id of the creating thread; a public
 * Seed field is set by callers before iteration.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;

internal static class IntSequences
{
	internal sealed class IntSequence : SequenceBase<int>, ISequenceSource, IPeekableSequence<int>, ICursorRelease, ICursor
	{
		private int state;

		private int current;

		private int initialThreadId;

		private int seedValue;

		public int Seed;

		[DebuggerHidden]
		public IntSequence(int state)
		{
			this.state = state;
			initialThreadId = Thread.CurrentThread.ManagedThreadId;
		}
	}
}

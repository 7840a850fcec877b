/*
 * Carries the content from a resolved callback to event subscribers, exposing it read-only through
 * P0.
 */
using System;
using Com.Renrino.Dms.Resolver;

namespace Com.Renrino.Dis.Interfaces
{
	public class ResolvedEventArgs : EventArgs
	{
		Com.Renrino.Dms.Resolver.ResolvedContent p0;

		public ResolvedEventArgs (Com.Renrino.Dms.Resolver.ResolvedContent p0)
		{
			this.p0 = p0;
		}

		public Com.Renrino.Dms.Resolver.ResolvedContent P0 {
			get { return p0; }
		}
	}
}

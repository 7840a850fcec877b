/*
 * Criterion fixed to the agelimit definition whose Priority is one static value shared by every
 * instance, starting at int.MaxValue, which ExtractPromoCollection skips.
 */
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
	public class AgeLimitationMatchCriteria : PropertyMatchingCriteria
	{
        private static int priority = int.MaxValue;

		[XmlIgnore]
		public override int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		public AgeLimitationMatchCriteria()
		{
			this.MatchDefinition = PropertyMatchDefinition.agelimit;
		}
	}
}

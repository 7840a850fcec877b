/*
 * Match value collection whose Match is a HitCombinationIdMatchCriteria, created when the
 * collection is constructed.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class HitCombinationIDMatchCollection : MatchTypeCollection
    {
        public HitCombinationIDMatchCollection()
        {
            Match = new HitCombinationIdMatchCriteria();
        }
    }
}

/*
 * Match value collection whose Match criterion is a PossibleCombinationIdMatchCriteria, set on
 * construction.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class PossibleCombinationIDMatchCollection : MatchTypeCollection
    {
        public PossibleCombinationIDMatchCollection()
        {
            Match = new PossibleCombinationIdMatchCriteria();
        }
    }
}

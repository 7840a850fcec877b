/*
 * Match value collection whose criterion is a CombinationIdMatchCriteria, assigned on
 * construction.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class CombinationIDMatchCollection : MatchTypeCollection
    {
        public CombinationIDMatchCollection()
        {
            Match = new CombinationIdMatchCriteria();
        }
    }
}

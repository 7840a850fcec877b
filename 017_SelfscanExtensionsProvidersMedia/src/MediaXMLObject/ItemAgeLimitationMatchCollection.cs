/*
 * Match value collection whose Match criterion is an AgeLimitationMatchCriteria, set in the
 * constructor.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class ItemAgeLimitationMatchCollection : MatchTypeCollection
    {
        public ItemAgeLimitationMatchCollection()
        {
            Match = new AgeLimitationMatchCriteria();
        }
    }
}

/*
 * Match value collection whose Match is a PriceMatchCriteria, assigned in the constructor.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class ItemPriceMatchCollection : MatchTypeCollection
    {
        public ItemPriceMatchCollection()
        {
            Match = new PriceMatchCriteria();
        }
    }
}

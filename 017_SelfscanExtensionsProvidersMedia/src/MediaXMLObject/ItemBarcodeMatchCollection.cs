/*
 * Match value collection bound to a BarcodeMatchCriteria assigned on construction.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class ItemBarcodeMatchCollection : MatchTypeCollection
    {
        public ItemBarcodeMatchCollection()
        {
            Match = new BarcodeMatchCriteria();
        }
    }
}

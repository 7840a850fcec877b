/*
 * Match value collection whose Match criterion is an ItemIdMatchCriteria, assigned on
 * construction.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class CoreItemIdMatchCollection : MatchTypeCollection
    {
        public CoreItemIdMatchCollection()
        {
            Match = new ItemIdMatchCriteria();
        }
    }
}

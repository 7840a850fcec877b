/*
 * Match value collection tied to an EventMatchCriteria set in the constructor.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class EventMatchCollection : MatchTypeCollection
    {
        public EventMatchCollection()
        {
            Match = new EventMatchCriteria();
        }
    }
}

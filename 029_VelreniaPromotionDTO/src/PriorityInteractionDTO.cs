/*
 * Pairs a priority with an interacting priority and a string type, serialized as the XML type
 * PriorityInteraction in the empty namespace.
 */
namespace Velrenia.Promotion.DTO
{
    using System.Xml.Serialization;

    [XmlType("PriorityInteraction", Namespace = "")]
    public class PriorityInteractionDTO
    {
        public int Priority { get; set; }

        public int InteractingPriority { get; set; }

        public string Type { get; set; }

        public PriorityInteractionDTO()
        {
        }
    }
}

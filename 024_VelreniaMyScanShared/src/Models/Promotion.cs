/*
 * A promotion's id and two descriptions, all of which can be changed after construction.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class Promotion
    {
        public Promotion(string id, string longDescription, string shortDescription)
        {
            Id = id;
            LongDescription = longDescription;
            ShortDescription = shortDescription;
        }

        public string Id { get; set; }
        public string LongDescription { get; set; }
        public string ShortDescription { get; set; }
    }
}

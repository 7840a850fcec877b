/*
 * One description text, tagged with its type and language.
 */
namespace Selfscan.DTO
{
    public sealed class ItemDescriptionDTO
    {
        public string Type { get; set; }

        public string Language { get; set; }

        public string Description { get; set; }
    }
}

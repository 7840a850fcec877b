/*
 * An immutable pair of an integer id and a display name.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class PackageItem
    {
        public PackageItem(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }
    }
}

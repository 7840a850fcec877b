/*
 * Wraps a message number, which stays settable after construction.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class ItemMessage
    {
        public ItemMessage(int number)
        {
            Number = number;
        }

        public int Number { get; set; }
    }
}

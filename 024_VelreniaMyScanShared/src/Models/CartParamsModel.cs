/*
 * Navigation parameter holding one public field that says whether the cart should expand its first
 * item.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class CartParamsModel
    {
        public bool ExpandFirstItem;

        public CartParamsModel(bool expandFirstItem)
        {
            ExpandFirstItem = expandFirstItem;
        }
    }
}

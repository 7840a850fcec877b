/*
 * An empty class with no members and no state.
 */
namespace Velrenia.MyScan.Shared.Interactions
{
    public class ScrollToBottomInteraction
    {
        public ScrollToBottomInteraction()
        {
        }
    }
}

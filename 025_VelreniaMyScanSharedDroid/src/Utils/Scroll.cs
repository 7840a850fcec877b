/*
 * Scrolls a cart RecyclerView toward its expanded items, reading the expansion state from the view
 * model rather than from the adapter. Exceptions are logged rather than thrown.
 */
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Droid.Support.V7.RecyclerView;

namespace Velrenia.MyScan.Shared.Droid.Utils
{
    public class Scroll
    {
        /// <summary>
        /// Scrolls down to the last expanded item of the recycleView.
        /// The last item can be selected manually or by scanning a product.
        /// </summary>
        public static void ScrollRecyclerToBottom(
                                           MvxRecyclerView recyclerView,
                                           CartScreenViewModel cartScreenViewModel,
                                           ILogService logService)
        {
            try
            {
                // Nothing scrolls until the adapter has an items source, although the indices come
                // from the view model's Items.
                if (recyclerView.Adapter.ItemsSource != null)
                {
                    // Each expanded item triggers its own scroll call, in ascending index order.
                    for (var i = 0; i < cartScreenViewModel.Items.Count; i++)
                    {
                        if (cartScreenViewModel.Items[i].IsExpended)
                        {
                            // Targets the row after the expanded one, or the item itself when it
                            // is last: with five items, index 2 scrolls to 3 and index 4 scrolls
                            // to 4.
                            if (i != cartScreenViewModel.Items.Count - 1)
                            {
                                recyclerView.SmoothScrollToPosition(i + 1);
                            }
                            else
                            {
                                recyclerView.SmoothScrollToPosition(i);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A null logger is tolerated, and in that case the failure goes unrecorded.
                logService?.LogWriter("Scroll ScrollRecyclerToBottom Exception thrown Message: "
                                     + ex.Message + ", Stacktrace: " + ex.StackTrace);
            }
        }
    }
}

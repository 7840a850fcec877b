/*
 * Makes sure the MvvmCross Android setup singleton exists for the context and has finished
 * initialising.
 */
using Android.Content;
using MvvmCross.Platforms.Android.Core;

namespace Velrenia.MyScan.Shared.Droid.Utils
{
    public class MvxInitializerHelper
    {
        public static void EnsureInitialized(Context context)
        {
            var setup = MvxAndroidSetupSingleton.EnsureSingletonAvailable(context);
            setup.EnsureInitialized();
        }
    }
}

/*
 * The launcher activity that MvvmCross shows as a splash screen in portrait, with its own
 * initialization theme. OnCreate and OnDestroy only delegate to the base class.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;
using Object = Java.Lang.Object;

namespace Velrenia.MyScan.Mobile.Droid.Views
{
    [Activity(Theme="@style/Theme.AppCompat.Initialization", Name = "velrenia.MyScan.Mobile.Droid.Views.InitializationScreen", MainLauncher = true, ScreenOrientation= ScreenOrientation.Portrait)]
    public class InitializationScreen : MvxSplashScreenAppCompatActivity
    {
        /// <summary>
        /// Passes 0 to the base class as the splash layout resource id.
        /// </summary>
        public InitializationScreen() : base(0)
        {
        }

        protected override void OnCreate(Bundle bundle)
        {            
            base.OnCreate(bundle);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}

/*
 * Lets the user pick English or German. Each of the two checkable rows carries its language's enum
 * name as a tag, and one shared click handler turns that tag back into a Languages value for the
 * view model. A separate back text button runs the view model's BackCommand, since the back key is
 * ignored. Click handlers added in OnCreate are removed in OnDestroy, and enterprise devices
 * finish the screen on stop.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Advertisements;
using Velrenia.MyScan.Shared.Enums;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
	[Activity(Label = "LanguageSettingScreenView", Theme = "@style/AppTheme", Name = "velrenia.MyScan.Shared.Droid.Views.LanguageSettingScreenView", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LanguageSettingScreenView : MvxAppCompatActivity<LanguageSettingViewModel>
    {
        TextView _backButton;
        CheckedTextView _enLanguageTextView;
        CheckedTextView _deLanguageTextView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Utils.MvxInitializerHelper.EnsureInitialized(this.ApplicationContext);
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.language_setting_screen);
            _backButton = FindViewById<TextView>(Resource.Id.back_button);
            _backButton.Click += BackButton_Click;

            _enLanguageTextView = FindViewById<CheckedTextView>(Resource.Id.languageEN);

            // The tag holds the enum member name, which is the form Enum.Parse in Language_Click
            // expects.
            _enLanguageTextView.Tag = Languages.en.ToString();
            _enLanguageTextView.Click += Language_Click;

            if (ViewModel.CurrentLanguage == Languages.en)
            {
                _enLanguageTextView.Checked = true;
            }

            _deLanguageTextView = FindViewById<CheckedTextView>(Resource.Id.languageDE);
            _deLanguageTextView.Tag = Languages.de.ToString();
            _deLanguageTextView.Click += Language_Click;
            // Check marks are set only here, from CurrentLanguage; Language_Click passes the
            // choice on and changes no check marks itself.
            _deLanguageTextView.Checked = ViewModel.CurrentLanguage == Languages.de;
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            ViewModel.BackCommand.Execute();
        }

        void Language_Click(object sender, EventArgs e)
        {
            var language = (TextView)sender;
            var tag = language.Tag.ToString();

            // Example: tapping the German row gives the tag "de", which parses to Languages.de.
            var language2Enum = (Languages)Enum.Parse(typeof(Languages), tag);

            ViewModel.SetLanguage(language2Enum);
        }

        public override void OnBackPressed() { }

        protected override void OnStop()
        {
            base.OnStop();

            if (Session.Instance.IsEnterpriseDevice)
            {
                ViewModel.Log($"{GetType().Name} - OnStop: Will call Finish next.");
                Finish();
            }
        }

        protected override void OnDestroy()
        {
            // These fields are used without null checks, so this relies on OnCreate having found
            // all three views.
            _backButton.Click -= BackButton_Click;

            _enLanguageTextView.Click -= Language_Click;
            _deLanguageTextView.Click -= Language_Click;

            base.OnDestroy();
        }
    }
}

/*
 * Hosts the cart screen in a drawer layout and scrolls its item list to the bottom when the view
 * model asks. OnCreate finds the list, then binds ScrollToBottomInteraction one-way from the view
 * model, and the property setter moves the Requested handler onto each new interaction. A flag
 * written in OnSaveInstanceState makes a recreated activity start app recovery before that binding
 * is made.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Velrenia.MyScan.Shared.Droid.Services;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Interactions;
using Velrenia.MyScan.Shared.Droid.Utils;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "CartScreenView",
         Theme = "@style/AppTheme",
         Name = "velrenia.MyScan.Shared.Droid.Views.CartScreenView",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class CartScreenView : BaseDrawerLayoutView<CartScreenViewModel>
    {
        /// <summary>
        /// Set in OnCreate before the binding is applied, so it is already assigned when a scroll
        /// request arrives through the bound interaction.
        /// </summary>
        private MvxRecyclerView _cartRecyclerView;

        private IMvxInteraction<ScrollToBottomInteraction> _scrollToBottomInteraction;

        protected override int GetLayoutResourceId()
        {
            return Resource.Layout.cart_screen;
        }
        public IMvxInteraction<ScrollToBottomInteraction> ScrollToBottomInteraction
        {
            get => _scrollToBottomInteraction;
            // Detaches the handler from the old interaction before attaching it to the new one, so
            // a rebind leaves exactly one subscription and the old object stops calling into this
            // activity. Assigning null only unsubscribes.
            set
            {
                if (_scrollToBottomInteraction != null)
                {
                    _scrollToBottomInteraction.Requested -= OnScrollToBottomInteractionRequested;
                }
                _scrollToBottomInteraction = value;
                if (_scrollToBottomInteraction != null)
                {
                    _scrollToBottomInteraction.Requested += OnScrollToBottomInteractionRequested;
                }
            }
        }

        private void OnScrollToBottomInteractionRequested(object sender, System.EventArgs e)
        {
            // Passes the list, the view model and a log service resolved on each request to the
            // shared Scroll helper.
            Scroll.ScrollRecyclerToBottom(_cartRecyclerView, ViewModel, Mvx.IoCProvider.Resolve<ILogService>());
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The key exists only when OnSaveInstanceState ran for an earlier instance, so a first
            // launch skips recovery.
            if (savedInstanceState != null && savedInstanceState.ContainsKey("AppIsReloaded"))
            {
                IAppRecoveryService appRecoveryService = Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                appRecoveryService.RecoverAppAsync();

                ViewModel.Log(this.GetType().Name + "::OnCreate : RecoverAppAsync finished");
            }

            _cartRecyclerView = FindViewById<MvxRecyclerView>(Resource.Id.cart_list_view);

            var set = this.CreateBindingSet<CartScreenView, CartScreenViewModel>();
            set.Bind(this).For(view => view.ScrollToBottomInteraction).To(viewModel => viewModel.ScrollToBottomInteraction).OneWay();
            set.Apply();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Written on every save, so any recreation from saved state takes the recovery branch
            // in OnCreate. Only the key's presence is tested, never its value.
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }
    }
}

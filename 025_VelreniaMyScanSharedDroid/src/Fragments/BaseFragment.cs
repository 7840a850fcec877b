/*
 * Provides abstract fragment bases that inflate a layout picked by the subclass through MvvmCross
 * binding. Each time the fragment starts, it tries to publish a ReadyForMediaMessages through the
 * MvvmCross messenger. The generic variant only narrows ViewModel to a typed view model.
 */
using System;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Velrenia.MyScan.Shared.Advertisements;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Console = System.Console;
using FragmentManager = Android.Support.V4.App.FragmentManager;

namespace Velrenia.MyScan.Shared.Droid.Fragments
{
	public abstract class BaseFragment : MvxFragment
	{
        /// <summary>
        /// The layout resource id that OnCreateView inflates. Every concrete fragment must supply
        /// it.
        /// </summary>
        protected abstract int FragmentId { get; }

		protected BaseFragment()
		{
			// Android keeps this fragment instance across configuration changes such as rotation
			// instead of recreating it.
			RetainInstance = true;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			// The layout is inflated with bindings to the fragment's view model and no parent
			// root. The caller attaches the returned view.
			var result = this.BindingInflate(FragmentId, null);

			return result;
		}

		public override void OnStart()
		{
			base.OnStart();
			// This runs after base.OnStart, so the message goes out on every start, including
			// returns from the background. If the messenger is not registered, only a console line
			// is written.
			PublishReadyForMediaMessages();
		}

		private void PublishReadyForMediaMessages()
		{
			if (Mvx.IoCProvider.TryResolve<IMvxMessenger>(out var messenger))
			{
				messenger.Publish(new ReadyForMediaMessages(this));
				Console.WriteLine($"{GetType().Name} {nameof(PublishReadyForMediaMessages)}: IMvxMessenger Message {nameof(ReadyForMediaMessages)} was sent.");
			}
			else
			{
				Console.WriteLine($"{GetType().Name} {nameof(PublishReadyForMediaMessages)}: IMvxMessenger could not be resolved.");
			}
		}
	}

	public abstract class BaseFragment<TViewModel> : BaseFragment where TViewModel : class, IMvxViewModel
	{
		public new TViewModel ViewModel
		{
			// A direct cast, so a view model of another type throws InvalidCastException here.
			get => (TViewModel)base.ViewModel;
			set => base.ViewModel = value;
		}
	}
}

/*
 * Queues advertisements delivered by basket events and plays them one at a time as video, audio or
 * image popups. All six basket handlers put the event's advertisements into a shared concurrent
 * queue, and nothing plays at that point. Playback starts when a ReadyForMediaMessages arrives on
 * the MvvmCross messenger while the queue is non-empty, which posts PlayMedia to the main thread.
 * After that, each popup's dismiss or cancel callback calls PlayMedia again, so the queue drains
 * as a chain until it is empty. OnCreate must run before any basket event or message arrives,
 * because it creates the queue and the subscriptions.
 */
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Plugin.Messenger;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Android;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Shared.Services;
using MvvmCross;

namespace Velrenia.MyScan.Shared.Droid.Advertisements
{
    [Service(Name = "com.myscan.advertisementmanager")]
    public class AdvertisementManager : Service, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
    {
        private IMvxMessenger _notificationService;
        private ILogService _logService;
        /// <summary>
        /// Thread-safe FIFO queue. The basket handlers add to it, and each PlayMedia call removes
        /// one entry.
        /// </summary>
        private ConcurrentQueue<Advertisement> _advertisementQueue;

        public IBinder Binder { get; private set; }

        public override void OnCreate()
        {
            _advertisementQueue = new ConcurrentQueue<Advertisement>();
            _logService = Mvx.IoCProvider.Resolve<ILogService>();

            Session.CoreAppEngine.Basket.Started += Basket_Started;
            Session.CoreAppEngine.Basket.ItemAdded += Basket_ItemAdded;
            Session.CoreAppEngine.Basket.AddItemFailed += Basket_AddItemFailed;
            Session.CoreAppEngine.Basket.Finished += Basket_Finished;
            Session.CoreAppEngine.Basket.FinishFailed += Basket_FinishFailed;
            Session.CoreAppEngine.Basket.ItemRemoved += Basket_ItemRemoved;

            _notificationService = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            _notificationService.Subscribe<Velrenia.MyScan.Shared.Advertisements.ReadyForMediaMessages>(MediaPlayCompleteMessageHandler, MvxReference.Strong);
        }

        private void MediaPlayCompleteMessageHandler(Velrenia.MyScan.Shared.Advertisements.ReadyForMediaMessages obj)
        {
            // A chain starts only when something is waiting. With an empty queue the message is
            // ignored, and later basket events only fill the queue.
            if (_advertisementQueue.Any())
            {
                Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() => PlayMedia());
            }
        }

        private void Basket_Started(object sender, BasketStartedEventArgs e)
        {
            HandleEvent(e.Advertisements);
        }

        private void Basket_ItemRemoved(object sender, ItemRemovedEventArgs e)
        {
            HandleEvent(e.Advertisements);
        }

        private void Basket_FinishFailed(object sender, BasketFinishFailedEventArgs e)
        {
            HandleEvent(e.Advertisements);
        }

        private void Basket_Finished(object sender, BasketFinishedEventArgs e)
        {
            HandleEvent(e.Advertisements);
        }

        private void Basket_AddItemFailed(object sender, AddItemFailedEventArgs e)
        {
            HandleEvent(e.Advertisements);
        }

        private void Basket_ItemAdded(object sender, ItemAddedEventArgs e)
        {
            HandleEvent(e.Advertisements);
        }

        /// <summary>
        /// Items are enqueued in list order, so an event's advertisements play in that order, after
        /// any still queued from earlier events.
        /// </summary>
        private void HandleEvent(IEnumerable<Advertisement> advertisements)
        {
            foreach (Advertisement advertisement in advertisements)
            {
                _advertisementQueue.Enqueue(advertisement);
            }
        }

        private void PlayMedia()
        {
            // TryDequeue returns false on an empty queue, and that ends the chain of
            // dismiss-triggered calls.
            if (_advertisementQueue.TryDequeue(out var advertisement))
            {
                // The entry is already removed at this point. If a player constructor throws, the
                // advertisement is dropped after logging, and because no dismiss callback will
                // follow, the rest of the queue waits for the next ReadyForMediaMessages.
                try
                {
                    // A media type other than these three matches no case, so nothing is shown and
                    // the chain stops in the same way.
                    switch (advertisement.Media.Type)
                    {
                        case AdvertisementMediaType.Video:
                            VideoPlayerDialog videoPlayer = new VideoPlayerDialog(advertisement.Media.Uri);
                            videoPlayer.Show();
                            videoPlayer.SetOnDismissListener(this);
                            videoPlayer.SetOnCancelListener(this);
                            break;
                        case AdvertisementMediaType.Audio:
                            AudioMediaPlayer mediaPlayer = new AudioMediaPlayer(advertisement.Media.Uri);
                            // Audio has no dialog. The player calls OnDismiss itself when playback
                            // ends or its time limit runs out.
                            mediaPlayer.PlayMedia();
                            mediaPlayer.SetOnDismissListener(this);
                            break;
                        case AdvertisementMediaType.Image:
                            ImageViewerDialog imageViewer = new ImageViewerDialog(advertisement.Media.Uri);
                            imageViewer.Show();
                            imageViewer.SetOnDismissListener(this);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    _logService.LogWriter($"Exception {ex} was thrown while trying to play media: " + advertisement.Media.Uri);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the same six handlers that OnCreate added, so the basket no longer
            // references this service.
            Session.CoreAppEngine.Basket.Started -= Basket_Started;
            Session.CoreAppEngine.Basket.ItemAdded -= Basket_ItemAdded;
            Session.CoreAppEngine.Basket.AddItemFailed -= Basket_AddItemFailed;
            Session.CoreAppEngine.Basket.Finished -= Basket_Finished;
            Session.CoreAppEngine.Basket.FinishFailed -= Basket_FinishFailed;
            Session.CoreAppEngine.Basket.ItemRemoved -= Basket_ItemRemoved;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Dismissing any popup shown by PlayMedia moves on to the next queued advertisement.
        /// OnCancel below does the same.
        /// </summary>
        public void OnDismiss(IDialogInterface dialog)
        {
            PlayMedia();
        }

        public void OnCancel(IDialogInterface dialog)
        {
            PlayMedia();
        }

        public override IBinder OnBind(Intent intent)
        {
            // A new binder wrapping this service is created on every bind and kept in Binder.
            Binder = new AdvertisementManagerBinder(this);
            return Binder;
        }
    }

    /// <summary>
    /// Lets a client in the same process reach the service instance directly through the IBinder
    /// returned by OnBind.
    /// </summary>
    public class AdvertisementManagerBinder : Binder
    {
        public AdvertisementManagerBinder(AdvertisementManager service)
        {
            Service = service;
        }

        public AdvertisementManager Service { get; private set; }
    }
}

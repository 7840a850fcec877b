/*
 * Builds the extra tab of the item details screen: a scrollable two-column grid of image and video
 * thumbnails taken from the selected item's advertisements. OnCreateView first records the screen
 * metrics, because every cell is sized from them. RenderExtraTabView then wraps the inflated
 * layout in a ScrollView and passes the filtered media to AddImageViewToLayout, which builds one
 * row per pair. Each item goes to PrepareAndAddImageToLayout, which loads images from a local
 * path, the cache, or a background download that replaces a spinner on the main thread. Tapping
 * opens an image or video dialog; uncached videos are first downloaded behind a blocking progress
 * dialog.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Shared.Droid.Advertisements;
using Velrenia.MyScan.Shared.Droid.Dialogs;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using Plugin.CurrentActivity;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Velrenia.MyScan.Shared.Droid.Fragments
{
    [Register("Velrenia.MyScan.Shared.Droid.Fragments.ItemDetailsExtraViewFragment")]
    public class ItemDetailsExtraViewFragment : MvxFragment<ItemDetailsExtraFragmentViewModel>
    {
        /// <summary>
        /// Filled once in OnCreateView; all later cell sizing reads WidthPixels and HeightPixels
        /// from it, so it must be populated before any cell is built.
        /// </summary>
        private readonly DisplayMetrics _displayMetrics = new DisplayMetrics();
        /// <summary>
        /// Holds only the most recently created spinner layout; each pending download keeps its own
        /// reference in a local captured by its callbacks.
        /// </summary>
        private LinearLayout _progressBarLayout;
        /// <summary>
        /// Shared by ShowDownloadProgressDialog and StopDownloadProgressDialog; non-null while a
        /// video download is in progress.
        /// </summary>
        private Android.App.ProgressDialog _progressDialog;

        /// <summary>
        /// Expression-bodied, so each read creates a new language binder.
        /// </summary>
        private static MvvmCross.Localization.IMvxLanguageBinder _textSource => new MvvmCross.Localization.MvxLanguageBinder(AppConstants.GeneralNamespace, "Translations");

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var carouselView = base.OnCreateView(inflater, container, savedInstanceState);
            var windowManager = Context.GetSystemService("window").JavaCast<IWindowManager>();
            // Copies the default display's metrics before RenderExtraTabView builds any cell from
            // them.
            windowManager.DefaultDisplay.GetMetrics(_displayMetrics);
            return RenderExtraTabView();
        }

        private View RenderExtraTabView()
        {
            var view = this.BindingInflate(Resource.Layout.item_extra_fragment, null);

            try
            {
                // A successful render returns this ScrollView, with the inflated layout as its
                // only child, so long media grids scroll vertically.
                var scrollView = new ScrollView(Context);
                scrollView.AddView(view);

                var extraTable = view.FindViewById<TableLayout>(Resource.Id.extra_table);

                var cartItemViewModel = Session.Instance.GetSelectedItem();
                // Only image and video advertisements are kept. With no selected item the list is
                // null, Count throws below, and the catch shows the could-not-render text.
                var mediaList = cartItemViewModel?.AdditionalItemInfo.Advertisements.Where(a => a.Media.Type == AdvertisementMediaType.Image||a.Media.Type==AdvertisementMediaType.Video);

                AddImageViewToLayout(extraTable, mediaList);

                return scrollView;
            }
            catch (Exception ex)
            {
                LogService.Instance.Error($"Exception {ex.Message} was thrown while trying render the extra tab", ex);

                // The fallback text view is taken out of the inflated layout and returned on its
                // own. It has to be detached first, because a view that still has a parent cannot
                // be attached to another container.
                var malformedFileTextView = view.FindViewById<TextView>(Resource.Id.no_media_text);
                malformedFileTextView.Text = _textSource.GetText(TranslationKeys.ItemExtraTabCouldNotRenderMedia);
                malformedFileTextView.Visibility = ViewStates.Visible;
                (malformedFileTextView.Parent as ViewGroup)?.RemoveView(malformedFileTextView);

                return malformedFileTextView;
            }
        }

        private void AddImageViewToLayout(Android.Widget.TableLayout table, IEnumerable<Advertisement> mediaList)
        {
            // Each outer pass builds one row from items rowIndex and rowIndex+1. With five items,
            // rows start at 0, 2 and 4, and the last row holds one cell because index 5 hits the
            // break.
            for (int rowIndex = 0; rowIndex < mediaList.Count(); rowIndex +=2)
            {
                var tableRow = new TableRow(Context);

                // Each row's cells are added to this GridLayout, which is then the TableRow's
                // single child.
                var gridLayout = new GridLayout(Context);

                for (int colIndex = 0; colIndex < 2; colIndex++)
                {
                    if ((rowIndex+ colIndex) >= mediaList.Count()) { break;}
                     var mediaAdvertisement = mediaList.ElementAt(rowIndex + colIndex);
                   
                    // A fresh half-width square ImageView is created for every item, videos
                    // included, before its content is chosen.
                    ImageView imageView = SetImageViewLayoutProperties();
                    PrepareAndAddImageToLayout(mediaAdvertisement, imageView, gridLayout);
                  
                    
                }
                tableRow.AddView(gridLayout);
                table.AddView(tableRow);
            }
        }

         
        private void PrepareAndAddImageToLayout(Advertisement mediaAdvertisement, ImageView imageView, GridLayout gridLayout)
        {
            if (mediaAdvertisement.Media.Type == AdvertisementMediaType.Image)
            {
                // Created up front so the handler captures this item's advertisement; it is
                // attached to the image view only once a bitmap is shown.
                EventHandler showHandler = (sender, e) => Show(sender, e, mediaAdvertisement);
                    
                Bitmap imageBitmap = null;
                LinearLayout progressBarLayout = null;
                Boolean displayDefaultImage = false;
                try
                {
                    string uri = mediaAdvertisement.Media.Uri;
                    // Lookup order: the URI as a local file path, then a cached copy keyed by the
                    // URI's file name, otherwise a background download.
                    if (File.Exists(uri))
                    {
                        imageBitmap = BitmapFactory.DecodeFile(uri); 
                    }
                    else if(CacheManager.IsCached(CacheManager.GetFilenameFromPath(uri),out string cachedFilePath))
                    {
                        imageBitmap = BitmapFactory.DecodeFile(cachedFilePath);
                    }
                    else
                    {
                        // Marks the download path: the cell gets a spinner now, and the image view
                        // stays hidden until the download finishes.
                        displayDefaultImage = true;
                        Action loadImage = () =>
                        {
                            try
                                {
                                // Runs on a thread-pool thread. The bytes are written to the cache
                                // first and the bitmap is decoded from the cached file, so later
                                // renders find it through IsCached.
                                byte[] contents = CacheManager.DownloadBytes(uri);
                                    string path = CacheManager.Instance.Add(CacheManager.GetFilenameFromPath(uri), contents);
                                    imageBitmap = BitmapFactory.DecodeFile(path);
                                    imageBitmap = DroidImageHelper.ScaleDownImage(imageBitmap);
                                // View changes are posted to the UI thread. progressBarLayout is
                                // assigned further down in this method, after Task.Run has
                                // started; the lambda reads the variable itself, not its value at
                                // capture time.
                                Action assignImage = () =>
                                {
                                    if (imageView != null)
                                    {
                                        imageView.Visibility = ViewStates.Visible;
                                        progressBarLayout.Visibility = ViewStates.Gone;
                                        imageView.SetImageBitmap(imageBitmap);
                                        imageView.Click += showHandler;
                                    }
                                };
                                MainThread.BeginInvokeOnMainThread(assignImage);
                            }
                            catch (Exception ex)
                            {
                                LogService.Instance.Error(GetType().Name + ":Could not get image from " + uri + ". Exception details:", ex);
                                // On failure both the spinner and the image view are hidden,
                                // leaving the cell empty, and the URI is logged.
                                Action imageLoadingFiledAction = () =>
                                {
                                    if (imageView != null)
                                    {
                                        progressBarLayout.Visibility = ViewStates.Gone;
                                        imageView.Visibility = ViewStates.Gone;
                                    }
                                };
                                MainThread.BeginInvokeOnMainThread(imageLoadingFiledAction);
                            }
                        };
                        // Not awaited: the method continues at once and adds the spinner and the
                        // hidden image view to the grid.
                        Task.Run(loadImage);

                    }
                }
                catch (Exception ex)
                {
                    // Errors on the synchronous path are only logged; imageBitmap stays null, so
                    // the not-found text below is shown.
                    LogService.Instance.Error(GetType().Name+":Could not get image from " + mediaAdvertisement.Media.Uri + ". Exception details:", ex);
                    
                }
                if (!displayDefaultImage)
                    {

                    // A null bitmap here means the local or cached file did not decode, or the
                    // lookup threw. The cell becomes centered text of the same half-width square,
                    // and the method returns before the image view is added.
                    if (imageBitmap == null)
                    {
                        var imageNotFoundText = new TextView(Context);
                        imageNotFoundText.LayoutParameters = new LinearLayout.LayoutParams(
                                 _displayMetrics.WidthPixels / 2,
                                 _displayMetrics.WidthPixels / 2,
                                 1f);
                        imageNotFoundText.Text = _textSource.GetText(TranslationKeys.ItemExtraTabMediaSourceNotFound);
                        imageNotFoundText.SetPadding(5, 5, 5, 5);
                        imageNotFoundText.TextAlignment = Android.Views.TextAlignment.Center;
                        
                        gridLayout.AddView(imageNotFoundText);
                        return;
                    }
                    
                        // Local and cached bitmaps get the same scaling as downloaded ones before
                        // display.
                        imageBitmap = DroidImageHelper.ScaleDownImage(imageBitmap);
                        imageView.SetImageBitmap(imageBitmap);
                        imageView.Click += showHandler;
                         
                      
                    }
                else
                {
                    // Spinner cell of half the screen width by half the height, with the bar at
                    // half of each. On a 1080 by 1920 screen that is a 540 by 960 layout holding a
                    // 270 by 480 bar.
                    _progressBarLayout = new LinearLayout(Context);
                    progressBarLayout = _progressBarLayout;
                    var lp = new LinearLayout.LayoutParams(
                        _displayMetrics.WidthPixels / 2,
                        _displayMetrics.HeightPixels / 2, 1f);
                    lp.Gravity = GravityFlags.Center;
                    _progressBarLayout.LayoutParameters = lp;
                    var progressBar = new ProgressBar(Context);
                    progressBar.LayoutParameters = new LinearLayout.LayoutParams(lp.Width / 2, lp.Height / 2);
                    progressBar.Indeterminate = true;

                    // The image view is still added after the spinner but hidden, so the download
                    // callback can reveal it in the same cell.
                    imageView.Visibility = ViewStates.Gone;
                    _progressBarLayout.AddView(progressBar);
                    gridLayout.AddView(_progressBarLayout);
                }
                         
            }
            else if (mediaAdvertisement.Media.Type == AdvertisementMediaType.Video)
            {
                // Videos show a fixed play icon instead of a frame, and tapping it goes to Play.
                imageView.SetImageResource(Resource.Drawable.img_play);

                EventHandler handler = (sender, e) => Play(sender, e, mediaAdvertisement);
                imageView.Click += handler;

               
            }
            // Reached for images shown now, images still downloading, and videos; the not-found
            // branch has already returned.
            gridLayout.AddView(imageView);
        }

        private ImageView SetImageViewLayoutProperties()
        {
            var imageView = new ImageView(Context);
            // Each thumbnail is a square of half the screen width, for example 540 by 540 on a
            // 1080-pixel-wide screen, with equal weight so two fit per row.
            imageView.LayoutParameters = new LinearLayout.LayoutParams(
                 _displayMetrics.WidthPixels / 2,
                 _displayMetrics.WidthPixels / 2,
                 1f);

            imageView.SetAdjustViewBounds(true);
            imageView.SetScaleType(ImageView.ScaleType.CenterCrop);
            imageView.SetPadding(5, 5, 5, 5);
            return imageView;
        }

        private void Play(object sender, EventArgs arg, Advertisement advertisement)
        {
            try
            {
                var uri = advertisement.Media.Uri;
                // A file found at the URI or in the cache plays at once; the player always
                // receives the original URI, never cacheFilePath.
                if (File.Exists(uri)||CacheManager.IsCached(CacheManager.GetFilenameFromPath(uri),out String cacheFilePath))
                {
                    var videoPlayerDialog = new VideoPlayerDialog(advertisement.Media.Uri);
                    videoPlayerDialog.Show();
                }
                else
                {
                    // Otherwise the download runs off the UI thread behind the progress dialog,
                    // and the player opens only after the file has been added to the cache.
                    ShowDownloadProgressDialog();
                    Task.Run(() =>
                    {
                        try
                        {
                            byte[] contents = CacheManager.DownloadBytes(advertisement.Media.Uri);
                            CacheManager.Instance.Add(CacheManager.GetFilenameFromPath(advertisement.Media.Uri), contents);

                             
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                var videoPlayerDialog = new VideoPlayerDialog(advertisement.Media.Uri);
                                StopDownloadProgressDialog();
                                videoPlayerDialog.Show();
                            });
                        }
                        catch (Exception ex)
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                StopDownloadProgressDialog();

                                // Failure is reported by publishing a DisplayAlertPopupMessage
                                // with a single OK button; showing it is left to whatever
                                // subscribes to the messenger.
                                Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish<DisplayAlertPopupMessage>(
                                    new DisplayAlertPopupMessage(this,
                                        new DisplayAlertPopupEventArgs(
                                            title: _textSource.GetText(TranslationKeys.DownloadResourceTitle),
                                            message: _textSource.GetText(TranslationKeys.DownloadResourceErrorMessage),
                                            positiveButtonTitle: _textSource.GetText(TranslationKeys.GenericOk),
                                            negativeButtonTitle:null)));
                            });
                            LogService.Instance.Error("Exception " + ex.Message + " was thrown while trying to play media: " + advertisement.Media.Uri, ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Errors raised before the download starts are only logged.
                LogService.Instance.Error("Exception " + ex.Message + " was thrown while trying to play media: " + advertisement.Media.Uri, ex);

            }
        }

        private void ShowDownloadProgressDialog()
        {
            // Attached to the activity CrossCurrentActivity reports; SetCancelable(false) below
            // keeps the user from dismissing it mid-download.
            _progressDialog = new Android.App.ProgressDialog(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
            {
                Indeterminate = true
            };

           _progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            _progressDialog.SetTitle(_textSource.GetText(TranslationKeys.DownloadResourceTitle));
            _progressDialog.SetMessage(_textSource.GetText(TranslationKeys.DownloadResourceMessage));
            _progressDialog.SetCancelable(false);
            DialogHandler.ShowFullscreen(_progressDialog);
        }

        private void StopDownloadProgressDialog()
        {
            // The null check makes repeated calls harmless, and clearing the field lets the next
            // download create a new dialog.
            if (_progressDialog != null)
            {
                _progressDialog.Dismiss();
                _progressDialog = null;
               
            }
        }

        private void Show(object sender, EventArgs arg, Advertisement advertisement)
        {
            try
            {
                // Opens the full image from the advertisement's URI; failures creating or showing
                // the dialog are logged and otherwise ignored.
                var imageViewerDialog = new ImageViewerDialog(advertisement.Media.Uri);
                imageViewerDialog.Show();
            }
            catch (Exception ex)
            {
                LogService.Instance.Error($"Exception {ex} was thrown while trying to show media:{advertisement.Media.Uri}",ex);
            }
        }
    }
}

/*
 * Wraps Android runtime permission requests for the camera alone and for any group of permissions.
 * The caller's success and failure callbacks are kept in fields, and OnRequestPermissionsResult
 * invokes them later. Two request codes tell the two flows apart. Android delivers the outcome of
 * ActivityCompat.RequestPermissions to the activity, so these callbacks run only when that result
 * is passed to this object. A later call of the same kind replaces the stored callbacks of an
 * earlier one.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using Plugin.CurrentActivity;
using Object = Java.Lang.Object;

namespace Velrenia.MyScan.Shared.Droid.Services
{
	public class UserPermissionsService : Java.Lang.Object,IUserPermissionsService,ActivityCompat.IOnRequestPermissionsResultCallback
	{
        /// <summary>
        /// The request codes let OnRequestPermissionsResult route a result to the camera flow or
        /// the group flow, so the two values must differ.
        /// </summary>
        private const int _requestCameraPermissionCode = 0;
        private const int _requestPermissionGroupCode = 1;
        /// <summary>
        /// Set by IsCameraPermissionGranted and invoked only from the result callback when camera
        /// access is granted.
        /// </summary>
        private System.Action _cameraPermissionsGrantedAction;
        /// <summary>
        /// This success callback and the failure callback below are set by CheckPermissionGroup.
        /// One of the two is invoked when the group result arrives.
        /// </summary>
        private System.Action _permissionsGroupGrantedAction;
        private System.Action _permissionsGroupDeniedAction;
        private bool _shouldShowGoToSettingsPopup;

        /// <summary>
        /// Resolved from the container on every access.
        /// </summary>
        private IMvxMessenger _mvxMessenger => Mvx.IoCProvider.Resolve<IMvxMessenger>();
        static IMvxLanguageBinder _textSource => new MvxLanguageBinder(AppConstants.GeneralNamespace, nameof(Translations));

        public void IsCameraPermissionGranted(System.Action cameraPermissionsGrantedAction)
        {
            var currentActivity = CrossCurrentActivity.Current.Activity;
            // Stored before the check so that a later permission result can still reach the
            // caller.
            _cameraPermissionsGrantedAction = cameraPermissionsGrantedAction;

            var permissionResult = ContextCompat.CheckSelfPermission(currentActivity, Manifest.Permission.Camera);
            // Only Denied and Granted are handled. Any other value falls through and no callback
            // runs.
            switch (permissionResult)
            {
                case (Permission.Denied):
                    // A true rationale means the user has already refused once but can still be
                    // asked. A snackbar that stays until dismissed explains why the camera is
                    // needed, and the system request runs only when its OK action is tapped.
                    if (ActivityCompat.ShouldShowRequestPermissionRationale(currentActivity, Manifest.Permission.Camera))
                    {
                        _shouldShowGoToSettingsPopup = true;
                        _mvxMessenger.Publish(new DisplaySnackbarMessage(this, new DisplaySnackbarMessageArgs(_textSource.GetText(TranslationKeys.CameraPermissionContext), _textSource.GetText(TranslationKeys.GenericOk),
	                                                                                                              () =>
	                                                                                                              {
		                                                                                                              ActivityCompat.RequestPermissions(currentActivity,
		                                                                                                                                                new[] { Manifest.Permission.Camera },
		                                                                                                                                                _requestCameraPermissionCode);
	                                                                                                              }, Snackbar.LengthIndefinite)));
                    }
                    else
                    {
	                    // On a first request, or after "don't ask again", the system prompt is
	                    // requested directly. In the latter case Android returns Denied without
	                    // showing a dialog.
	                    ActivityCompat.RequestPermissions(CrossCurrentActivity.Current.Activity, new[] { Manifest.Permission.Camera }, _requestCameraPermissionCode);
                    }
                    
                    break;
                case Permission.Granted:
                    // The permission is already granted, so the callback runs at once and no
                    // request result follows.
                    cameraPermissionsGrantedAction.Invoke();
                    break;
            }
        }

        public void CheckPermissionGroup(string[] permissionsGroup, System.Action permissionsGroupGrantedAction, System.Action permissionsGroupDeniedAction)
        {
	        _permissionsGroupGrantedAction = permissionsGroupGrantedAction;
	        _permissionsGroupDeniedAction = permissionsGroupDeniedAction;

	        // Runtime permissions start at API 23. On older versions, permissions are granted at
	        // install, so the success callback runs immediately.
	        if ((int)Build.VERSION.SdkInt >= 23)
	        {
		        // If any single permission is missing, the whole group is requested again,
		        // including those already granted.
		        if (ShouldRequestPermissions(permissionsGroup))
		        {
			        // The result comes back under the group request code and is evaluated as a
			        // whole in OnRequestPermissionsResult.
			        ActivityCompat.RequestPermissions(CrossCurrentActivity.Current.Activity, permissionsGroup, _requestPermissionGroupCode);
		        }
		        else
		        {
			        permissionsGroupGrantedAction.Invoke();
		        }
	        }
	        else
	        {
		        permissionsGroupGrantedAction.Invoke();
            }
        }

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            switch (requestCode)
            {
                case _requestCameraPermissionCode:
                    // An empty result means the request was interrupted, for example cancelled. No
                    // callback runs, so the caller hears nothing.
                    if (grantResults.Length == 0)
                    {
                        break;
                    }
                    // Only the camera was requested, so only the first result is checked.
                    if (grantResults[0] == Permission.Granted)
                    {
                        _cameraPermissionsGrantedAction.Invoke();
                    }
                    else if (grantResults[0] == Permission.Denied)
                    {
                        var currentActivity = CrossCurrentActivity.Current.Activity;
                        // After a denial, a true rationale means the user can still be asked
                        // again. The popup offers a single action that opens the app's settings
                        // page.
                        if (ActivityCompat.ShouldShowRequestPermissionRationale(currentActivity, Manifest.Permission.Camera))
                        {
                            _mvxMessenger.Publish(new DisplayAlertPopupMessage(this,
	                                                                           new DisplayAlertPopupEventArgs(null, null,
	                                                                                                          _textSource.GetText(TranslationKeys.CameraPermissionDeniedDialogTitle),
	                                                                                                          _textSource.GetText(TranslationKeys.CameraPermissionDeniedDialogMessage),
	                                                                                                          _textSource.GetText(TranslationKeys
		                                                                                                                              .CameraPermissionDeniedDialogPositiveActionLabel),
	                                                                                                          _textSource.GetText(TranslationKeys
		                                                                                                                              .CameraPermissionDeniedDialogNegativeActionLabel),
	                                                                                                          null,
	                                                                                                          () =>
	                                                                                                          {
		                                                                                                          // ActionApplicationDetailsSettings with a "package:"
		                                                                                                          // URI of this app opens the system screen where
		                                                                                                          // permissions can be changed by hand.
		                                                                                                          CrossCurrentActivity.Current.Activity.StartActivity(new Intent(Settings.ActionApplicationDetailsSettings,
		                                                                                                                                                   Android.Net.Uri.Parse("package:" + Application.Context.PackageName)));
	                                                                                                          })));
                        }
                        else
                        {
                            // A false rationale right after a denial means the user chose "don't
                            // ask again" (or a policy blocks it). This popup offers the settings
                            // page or closing the app.
                            _mvxMessenger.Publish(new DisplayAlertPopupMessage(this,
                                                                               new DisplayAlertPopupEventArgs(null, null,
                                                                                                              _textSource.GetText(TranslationKeys.CameraPermissionDoNotShowAgainTitle),
                                                                                                              _textSource.GetText(
	                                                                                                              TranslationKeys.CameraPermissionDoNotShowAgainMessage),
                                                                                                              _textSource.GetText(
	                                                                                                              TranslationKeys.CameraPermissionDoNotShowAgainPositiveActionLabel),
                                                                                                              _textSource.GetText(
	                                                                                                              TranslationKeys.CameraPermissionDoNotShowAgainNegativeActionLabel),
                                                                                                              null,
                                                                                                              () =>
                                                                                                              {
	                                                                                                              CrossCurrentActivity.Current.Activity.StartActivity(new Intent(Settings.ActionApplicationDetailsSettings,
		                                                                                                                                                       Android.Net.Uri.Parse("package:" + Application.Context.PackageName)));
                                                                                                              },
                                                                                                              () => { CrossCurrentActivity.Current.Activity.FinishAffinity(); })));
                        }

                    }
                    break;
                case _requestPermissionGroupCode:
	                // The flag starts false when there are no results, so an empty result counts
	                // as a denial. For example, [Granted, Denied] and [] both lead to the failure
	                // callback, while [Granted, Granted] leads to success.
	                bool allPermissionsGranted = grantResults.Length > 0;
	                foreach (Permission permissionResult in grantResults)
	                {
		                if (permissionResult == Permission.Denied)
		                {
			                allPermissionsGranted = false;
			                break;
		                }
	                }

	                if (allPermissionsGranted)
	                {
		                _permissionsGroupGrantedAction.Invoke();
	                }
	                else
	                {
		                _permissionsGroupDeniedAction.Invoke();
	                }

	                break;
            }
        }

        /// <summary>
        /// Returns true at the first permission that is not granted. An empty array returns false,
        /// so the success callback runs without any request. Activity.CheckSelfPermission needs API
        /// 23, which the caller's SdkInt check ensures.
        /// </summary>
        private bool ShouldRequestPermissions(string[] permissionsGroup)
        {
	        foreach (string permission in permissionsGroup)
	        {
		        if (CrossCurrentActivity.Current.Activity.CheckSelfPermission(permission) != Permission.Granted)
		        {
			        return true;
                }
	        }

	        return false;
        }
	}
}

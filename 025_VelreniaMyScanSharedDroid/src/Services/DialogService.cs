/*
 * Shows toasts, snackbars, progress dialogs and alert dialogs in response to messenger messages,
 * and leaves the actual drawing to DialogHandler. Toast and snackbar messages go straight to the
 * handler. Progress and alert messages are queued and started one at a time. VerifyMessagesQueue
 * looks at the queue head and starts the matching transition, which the handler's completion
 * callback ends by clearing _isTransitionInProgress. Message handling runs inside RunOnUiThread,
 * which keeps the non-thread-safe Queue on the UI thread. A queued popup waits while another is
 * presented, until a progress dismiss completes or an AlertPopupDismissedMessage resets the flags.
 */
using Velrenia.Logging;
using Velrenia.MyScan.Shared.Droid.Dialogs;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using MvvmCross.Plugin.Messenger;
using Plugin.CurrentActivity;
using System;
using System.Collections.Generic;
using DisplayProgresPopupMessage = Velrenia.MyScan.Shared.Messages.DisplayProgresPopupMessage;
using DismissProgressPopupMessage = Velrenia.MyScan.Shared.Messages.DismissProgressPopupMessage;
using DisplayAlertPopupEventArgs = Velrenia.MyScan.Shared.Messages.DisplayAlertPopupEventArgs;

namespace Velrenia.MyScan.Shared.Droid.Services
{
    public class DialogService : IDialogService
    {
        #region Fields

        /// <summary>
        /// Holds display-progress, dismiss-progress and display-alert messages in arrival order; an
        /// entry leaves only when its dialog work actually starts.
        /// </summary>
        private Queue<MvxMessage> _alertEventsQueue;
        private readonly ILogService _logService;
        /// <summary>
        /// The message whose dialog was last started, or a synthetic dismiss message after a
        /// progress dialog closes; it is null after an alert is dismissed. DisplayProgressDialog
        /// checks its type to decide whether an open progress dialog must be closed first.
        /// </summary>
        private MvvmCross.Plugin.Messenger.MvxMessage _lastProcessedMessage;

        private readonly DialogHandler _dialogHandler;
        /// <summary>
        /// True from the end of a popup's show until it is dismissed; while set, no new alert or
        /// progress popup is started.
        /// </summary>
        private bool _isPopupPresented;
        /// <summary>
        /// True from the start of a show or dismiss until the handler's completion callback runs;
        /// VerifyMessagesQueue does nothing while it is set, so transitions never overlap.
        /// </summary>
        private bool _isTransitionInProgress;
        private readonly IMvxMessenger _mvxMessenger;

        #endregion

        #region Properties

        /// <inheritdoc cref="IDialogService"/>
        public MvxMessage LastProcessedMessage
        {
            get => _lastProcessedMessage;
        }

        #endregion

        #region Constructor

        public DialogService(ILogService logService, DialogHandler dialogHandler, IMvxMessenger mvxMessenger)
        {
            _mvxMessenger = mvxMessenger ?? throw new ArgumentNullException(nameof(mvxMessenger));
            _logService = logService ?? throw new ArgumentNullException(nameof(logService));
            _dialogHandler = dialogHandler ?? throw new ArgumentNullException(nameof(dialogHandler));

            _alertEventsQueue = new Queue<MvxMessage>();

            // Init must run after the queue is created, because the subscribed handlers enqueue
            // into it.
            Init();
        }

        #endregion

        #region Methods - Private

        private void Init()
        {
            // MvxReference.Strong makes the messenger hold these delegates strongly, so the
            // subscriptions do not depend on any other reference to this service.
            _mvxMessenger.Subscribe<DisplayToastMessage>(ProcessMvxMessage, MvxReference.Strong);
            _mvxMessenger.Subscribe<DisplaySnackbarMessage>(ProcessMvxMessage, MvxReference.Strong);
            _mvxMessenger.Subscribe<DismissSnackbarMessage>(ProcessMvxMessage, MvxReference.Strong);
            _mvxMessenger.Subscribe<DisplayProgresPopupMessage>(ProcessMvxMessage, MvxReference.Strong);
            _mvxMessenger.Subscribe<DismissProgressPopupMessage>(ProcessMvxMessage, MvxReference.Strong);
            _mvxMessenger.Subscribe<DisplayAlertPopupMessage>(ProcessMvxMessage, MvxReference.Strong);
            _mvxMessenger.Subscribe<AlertPopupDismissedMessage>(ProcessMvxMessage, MvxReference.Strong);

            _dialogHandler.Init();
        }

        private void ProcessMvxMessage(DisplayToastMessage message)
        {
            // Toasts bypass the queue and can appear even while a dialog transition is running.
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                Log($"ProcessMvxMessage, {message.GetType().Name}", LogLevel.DialogService);
                _dialogHandler.ShowToastMessage(message.EventArgs.Message, message.EventArgs.ShowLongToastMessage);
            });
        }

        private void ProcessMvxMessage(DisplaySnackbarMessage message)
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                Log($"ProcessMvxMessage, {message.GetType().Name}", LogLevel.DialogService);
                _dialogHandler.ShowSnackbar(message.EventArgs.Message, message.EventArgs.ButtonLabel, message.EventArgs.ButtonAction, message.EventArgs.DisplayLength);
            });
        }

        private void ProcessMvxMessage(DismissSnackbarMessage message)
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                Log($"ProcessMvxMessage, {message.GetType().Name}", LogLevel.DialogService);
                _dialogHandler.DismissSnackBar();
            });
        }

        private void ProcessMvxMessage(DisplayProgresPopupMessage message)
        {
            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                Log($"ProcessMvxMessage, {message.GetType().Name} Enqueue", LogLevel.DialogService);
                // The message is enqueued and the queue re-checked; if a transition or popup is
                // active, it waits at its place in line.
                _alertEventsQueue.Enqueue(message);

                VerifyMessagesQueue();
            });
        }

        private void ProcessMvxMessage(DismissProgressPopupMessage message)
        {
            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                Log($"ProcessMvxMessage, {message.GetType().Name} Enqueue", LogLevel.DialogService);
                _alertEventsQueue.Enqueue(message);

                VerifyMessagesQueue();
            });
        }

        private void ProcessMvxMessage(DisplayAlertPopupMessage message)
        {
            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                Log($"ProcessMvxMessage, {message.GetType().Name} Enqueue", LogLevel.DialogService);
                _alertEventsQueue.Enqueue(message);

                VerifyMessagesQueue();
            });
        }

        private void ProcessMvxMessage(AlertPopupDismissedMessage message)
        {
            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                Log($"ProcessMvxMessage, {message.GetType().Name} Enqueue", LogLevel.DialogService);
                // This message is not queued: an alert closing clears both flags and the last
                // message, then lets the next queued item run.
                _isTransitionInProgress = false;
                _isPopupPresented = false;
                _lastProcessedMessage = null;
                VerifyMessagesQueue();
            });
        }

        private void VerifyMessagesQueue()
        {
            if (_isTransitionInProgress)
            {
                Log($"{nameof(VerifyMessagesQueue)} {nameof(_isTransitionInProgress)} = {_isTransitionInProgress}. Will return.", LogLevel.DialogService);
                return;
            }

            if (_alertEventsQueue.Count > 0)
            {
                // The head is only peeked here; each display or dismiss method dequeues it itself
                // once its work actually starts.
                var peekMessage = _alertEventsQueue.Peek();
                Log($"VerifyMessagesQueue Peek: MessageType = {peekMessage.GetType().Name}", LogLevel.DialogService);

                // Matches on the simple type name, so only these exact message types are handled;
                // only these three types are ever enqueued.
                switch (peekMessage.GetType().Name)
                {
                    case nameof(DisplayProgresPopupMessage):
                        DisplayProgressDialog((peekMessage as DisplayProgresPopupMessage).EventArgs);
                        break;
                    case nameof(DismissProgressPopupMessage):
                        DismissProgressDialog((peekMessage as DismissProgressPopupMessage).EventArgs);
                        break;
                    case nameof(DisplayAlertPopupMessage):
                        DisplayAlertDialog((peekMessage as DisplayAlertPopupMessage).EventArgs);
                        break;

                }
            }
        }

        private void DisplayAlertDialog(DisplayAlertPopupEventArgs args)
        {
            // Both the local flag and the handler's own check must report no alert showing;
            // otherwise the message stays at the head until AlertPopupDismissedMessage re-runs the
            // queue.
            if (!_isPopupPresented && !_dialogHandler.IsAlertDialogDisplayed())
            {
                CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
                {
                    // Guards Dequeue, which throws on an empty queue.
                    if (_alertEventsQueue.Count > 0)
                    {
                        _lastProcessedMessage = _alertEventsQueue.Dequeue();
                        _isTransitionInProgress = true;

                        Log($"DisplayAlertDialog ShowAlertDialog with Title: {args.Title}", LogLevel.DialogService);
                        _dialogHandler.ShowAlertDialog(args.Title,
                                                       args.Message,
                                                       args.PositiveButtonTitle,
                                                       args.NegativeButtonTitle,
                                                       args.NeutralButtonText,
                                                       args.PositiveButtonAction,
                                                       args.NegativeButtonAction,
                                                       args.EnableBarcodeScannerAtClose,
                                                       false,
                        () =>
                        {
                            // Completion does not re-check the queue, so the next item waits for
                            // AlertPopupDismissedMessage.
                            _isTransitionInProgress = false;
                            _isPopupPresented = true;
                            args.PopupTransitionCompletedAction?.Invoke();
                        }, args.ErrorCode);
                    }
                });
            }
        }

        private void DisplayProgressDialog(DisplayAlertPopupEventArgs args)
        {
            // If the last started message was a display-progress one, the open progress dialog is
            // closed first and the new message stays at the head. The completion records a dismiss
            // message and re-checks, so the second pass takes the else branch: with progress A
            // showing and B enqueued, pass one closes A and pass two dequeues and shows B.
            if (_lastProcessedMessage?.GetType().Name == nameof(DisplayProgresPopupMessage))
            {
                // We need to update Progress Dialog
                CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
                {
                    _isTransitionInProgress = true;
                    _dialogHandler.DismissProgressDialog(() =>
                    {
                        _isTransitionInProgress = false;
                        _isPopupPresented = false;
                        // Only the type of this message matters, for the check at the top of this
                        // method, so its event arguments are empty.
                        _lastProcessedMessage = new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(null, null, null, null, null, null, null, null, null, false));
                        Log($"{nameof(DisplayProgressDialog)} StopProgressDialog", LogLevel.DialogService);
                        VerifyMessagesQueue();
                    });
                });
            }
            else
            {
                // While another popup is presented nothing happens, and the message keeps its
                // place at the head.
                if (!_isPopupPresented)
                {
                    CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
                    {
                        if (_alertEventsQueue?.Count > 0)
                        {
                            _lastProcessedMessage = _alertEventsQueue.Dequeue();
                            _isTransitionInProgress = true;

                            _dialogHandler.ShowProgressDialog(args.Title,
                                                              args.Message,
                                                              () =>
                            {
                                _isTransitionInProgress = false;
                                _isPopupPresented = true;
                                args.PopupTransitionCompletedAction?.Invoke();
                                // Unlike an alert, a finished progress show re-checks the queue at
                                // once, so a queued dismiss or replacement can run straight away.
                                VerifyMessagesQueue();
                            });
                        }

                        Log($"{nameof(DisplayProgressDialog)} ShowProgressDialog with Message: {args.Message}", LogLevel.DialogService);
                    });
                }
            }
        }

        private void DismissProgressDialog(DisplayAlertPopupEventArgs args)
        {
            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                // Set before dequeuing, so no other queue pass starts while the dialog is closing.
                _isTransitionInProgress = true;
                // Dequeues the dismiss message at the head; the synthetic fallback keeps
                // _lastProcessedMessage a dismiss type in either case.
                if (_alertEventsQueue.Count > 0)
                {
                    _lastProcessedMessage = _alertEventsQueue.Dequeue();
                    Log($"{nameof(DismissProgressDialog)}: Dequeue", LogLevel.Info);
                }
                else
                {
                    _lastProcessedMessage = new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(null, null, null, null, null, null, null, null, null, false));
                }
                _dialogHandler.DismissProgressDialog(() =>
                {
                    _isTransitionInProgress = false;
                    _isPopupPresented = false;
                    Log($"{nameof(DismissProgressDialog)} StopProgressDialog", LogLevel.DialogService);
                    // The caller's completion action runs before the next queued item is started.
                    args?.PopupTransitionCompletedAction?.Invoke();
                    VerifyMessagesQueue();
                });
            });
        }

        private void Log(string message, LogLevel logLevel = LogLevel.DialogService)
        {
            // Every entry carries the [DialogService] prefix.
            _logService.LogWriter($"[DialogService] {message}", logLevel);
        }

        #endregion
    }
}

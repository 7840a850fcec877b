/*
 * Stand-in for the Android system around the app (its activity manager, window manager and the process
 * that runs the app), as one small API that a host program drives in place of the phone:
 *  - DataFolder: where the app's data lives (shared_prefs/, cache/, files/, logcat.txt, and the task that
 *    Android keeps for the app: task.json, permissions.json).
 *  - Start(applicationType): the app process starts: the [Application] class is created and its OnCreate
 *    runs, then the task that Android kept for the app is brought back (its top activity recreated with the
 *    state it saved; when it finishes, the one below it is recreated from its saved state, as Android
 *    does), or else the [Activity(MainLauncher = true)] activity starts.
 *  - Invoke(action) runs an action on the app's main thread and waits; WaitIdle waits until the main
 *    thread has been idle for a while.
 *  - CurrentActivity, Activities (the back stack), Dialogs (the showing dialogs, topmost last), Toasts
 *    (the texts of the toasts shown), TopView (the view the user sees on top: the topmost dialog's or the
 *    current activity's window), Tap(view), PressBack(), Describe(view) (what a view shows).
 *  - Stop(): the user leaves the app and Android stops its activity, keeps its saved state and ends the
 *    process; the next Start brings the task back.
 * Services that the app starts are created once and keep running.
 * Activities run their lifecycle here as Android runs it: starting one pauses the one below, creates,
 * starts and resumes the new one, then saves the old one's state and stops it; finishing one pauses it,
 * resumes the one below, then stops and destroys it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public static class AndroidHost
    {
        private const string TaskFile = "task.json";
        private const string PermissionsFile = "permissions.json";

        private static readonly List<Activity> _activities = new List<Activity>();
        private static readonly List<Dialog> _dialogs = new List<Dialog>();
        private static readonly List<string> _toasts = new List<string>();
        private static readonly Dictionary<Type, Service> _services = new Dictionary<Type, Service>();
        private static readonly List<TaskRecord> _notRecreated = new List<TaskRecord>();
        private static string _dataFolder = Path.Combine(System.Environment.CurrentDirectory, "data");

        /// <summary>The app's data folder; set it before Start.</summary>
        public static string DataFolder
        {
            get => _dataFolder;
            set => _dataFolder = Path.GetFullPath(value);
        }

        public static Application Application { get; private set; }

        public static Activity CurrentActivity
        {
            get { lock (_activities) return _activities.LastOrDefault(); }
        }

        public static IReadOnlyList<Activity> Activities
        {
            get { lock (_activities) return _activities.ToArray(); }
        }

        public static IReadOnlyList<Dialog> Dialogs
        {
            get { lock (_dialogs) return _dialogs.ToArray(); }
        }

        public static IReadOnlyList<string> Toasts
        {
            get { lock (_toasts) return _toasts.ToArray(); }
        }

        /// <summary>What the user sees on top: the topmost dialog's window, else the current activity's.</summary>
        public static View TopView => (Dialogs.LastOrDefault()?.Window ?? CurrentActivity?.Window)?.DecorView;

        /// <summary>The app process starts with its [Application] class (a subclass of Application).</summary>
        public static void Start(Type applicationType)
        {
            Directory.CreateDirectory(DataFolder);
            Invoke(() =>
            {
                Application = (Application)Activator.CreateInstance(applicationType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer }, null);
                Application.Context = Application;
                ResourceTable.Load(applicationType.Assembly);
                Application.OnCreate();
                var task = ReadTask();
                if (task.Count > 0)
                {
                    _notRecreated.AddRange(task);
                    RecreateTop();
                }
                else
                {
                    Launch(new Intent(Application, FindLauncher(applicationType.Assembly)), null);
                }
            });
        }

        /// <summary>The user leaves the app: its activity pauses, saves its state and stops; then the process ends.</summary>
        public static void Stop()
        {
            Invoke(() =>
            {
                var top = CurrentActivity;
                if (top != null && top.State == Activity.LifecycleState.Resumed)
                {
                    top.PerformPause();
                    top.PerformSaveInstanceState();
                    top.PerformStop();
                }
            });
        }

        /// <summary>Runs the action on the app's main thread and waits for it; its exception is rethrown here.</summary>
        public static void Invoke(Action action)
        {
            Invoke<object>(() =>
            {
                action();
                return null;
            });
        }

        public static T Invoke<T>(Func<T> function)
        {
            var looper = Looper.MainLooper;
            if (looper.IsCurrentThread)
            {
                return function();
            }

            T result = default;
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                looper.Post(() =>
                {
                    try
                    {
                        result = function();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
            {
                throw new TargetInvocationException(error.Message, error);
            }
            return result;
        }

        /// <summary>Waits until the main thread has had nothing to do for the quiet time; false after the timeout.</summary>
        public static bool WaitIdle(TimeSpan quiet, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (!Looper.MainLooper.IsIdleFor(quiet))
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>The user taps the view: it gets the touch, then the click.</summary>
        public static void Tap(View view)
        {
            Invoke(() => view.PerformTap());
        }

        /// <summary>The user presses the back key: the topmost dialog is cancelled if it may be, else the activity handles it.</summary>
        public static void PressBack()
        {
            Invoke(() =>
            {
                var dialog = Dialogs.LastOrDefault();
                if (dialog != null)
                {
                    if (dialog.Cancelable)
                    {
                        dialog.Cancel();
                    }
                }
                else
                {
                    CurrentActivity?.OnBackPressed();
                }
            });
        }

        /// <summary>What the view shows: a text view's text, a web page's text, an image's description.</summary>
        public static string Describe(View view)
        {
            return view.DescribeContent();
        }

        internal static void AddToast(string text)
        {
            lock (_toasts)
            {
                _toasts.Add(text);
            }
        }

        internal static void ShowDialog(Dialog dialog)
        {
            lock (_dialogs)
            {
                _dialogs.Remove(dialog);
                _dialogs.Add(dialog);
            }
        }

        internal static void RemoveDialog(Dialog dialog)
        {
            lock (_dialogs)
            {
                _dialogs.Remove(dialog);
            }
        }

        internal static void StartService(Intent intent)
        {
            Looper.MainLooper.Post(() =>
            {
                lock (_services)
                {
                    if (_services.ContainsKey(intent.ComponentType))
                    {
                        return;
                    }
                    _services[intent.ComponentType] = (Service)Activator.CreateInstance(intent.ComponentType);
                }
                _services[intent.ComponentType].OnCreate();
            });
        }

        internal static void StartActivity(Intent intent)
        {
            if (intent.ComponentType == null)
            {
                Util.Log.Info("ActivityManager", "START " + intent + ": no activity of this app handles it");
                return;
            }
            Looper.MainLooper.Post(() => Launch(intent, null));
        }

        private static void Launch(Intent intent, Bundle savedInstanceState)
        {
            var below = CurrentActivity;
            if (below?.State == Activity.LifecycleState.Resumed)
            {
                below.PerformPause();
            }

            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Attach(Application, intent);
            lock (_activities)
            {
                _activities.Add(activity);
            }
            activity.PerformCreate(savedInstanceState);
            if (activity.IsFinishing)
            {
                Remove(activity);
                below?.PerformResume();
                RecreateTop();
                return;
            }
            activity.PerformStart();
            activity.PerformResume();

            if (below != null && below.State == Activity.LifecycleState.Paused)
            {
                below.PerformSaveInstanceState();
                below.PerformStop();
            }
            SaveTask();
        }

        internal static void Finish(Activity activity)
        {
            Looper.MainLooper.Post(() =>
            {
                if (!Activities.Contains(activity))
                {
                    return;
                }
                bool wasTop = CurrentActivity == activity;
                if (activity.State == Activity.LifecycleState.Resumed)
                {
                    activity.PerformPause();
                }
                Remove(activity);
                var top = CurrentActivity;
                if (wasTop && top != null && top.State != Activity.LifecycleState.Resumed)
                {
                    if (top.State == Activity.LifecycleState.Stopped)
                    {
                        top.PerformStart();
                    }
                    top.PerformResume();
                }
                if (activity.State != Activity.LifecycleState.Stopped)
                {
                    activity.PerformStop();
                }
                activity.PerformDestroy();
                RecreateTop();
                SaveTask();
            });
        }

        /// <summary>Where no activity runs and the kept task holds more, its top one is recreated with the state it saved.</summary>
        private static void RecreateTop()
        {
            if (CurrentActivity == null && _notRecreated.Count > 0)
            {
                var top = _notRecreated[_notRecreated.Count - 1];
                _notRecreated.RemoveAt(_notRecreated.Count - 1);
                Launch(new Intent(Application, Type.GetType(top.Activity, true)), Bundle.FromValues(top.State));
            }
        }

        /// <summary>The task is cleared: the activities it kept are not recreated.</summary>
        internal static void ClearTask()
        {
            _notRecreated.Clear();
        }

        private static void Remove(Activity activity)
        {
            lock (_activities)
            {
                _activities.Remove(activity);
            }
        }

        private static Type FindLauncher(Assembly appAssembly)
        {
            foreach (var assembly in ResourceTable.Assemblies)
            {
                foreach (var type in assembly.GetTypes())
                {
                    if (type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                    {
                        return type;
                    }
                }
            }
            throw new InvalidOperationException("No activity of " + appAssembly.GetName().Name + " is the main launcher.");
        }

        private sealed class TaskRecord
        {
            public string Activity { get; set; }
            public Dictionary<string, JsonElement> State { get; set; }
        }

        /// <summary>Keeps the back stack with the state each activity saved, as Android keeps a task.</summary>
        internal static void SaveTask()
        {
            var task = _notRecreated.Concat(Activities.Select(a => new TaskRecord { Activity = a.GetType().AssemblyQualifiedName, State = a.SavedState?.ToValues() })).ToList();
            File.WriteAllText(Path.Combine(DataFolder, TaskFile), JsonSerializer.Serialize(task));
        }

        private static List<TaskRecord> ReadTask()
        {
            var path = Path.Combine(DataFolder, TaskFile);
            return File.Exists(path) ? JsonSerializer.Deserialize<List<TaskRecord>>(File.ReadAllText(path)) : new List<TaskRecord>();
        }

        /// <summary>The runtime permissions the user granted or denied, kept by the system.</summary>
        internal static Permission CheckPermission(string permission)
        {
            return ReadPermissions().TryGetValue(permission, out var granted) && granted ? Permission.Granted : Permission.Denied;
        }

        internal static bool WasPermissionDenied(string permission)
        {
            return ReadPermissions().TryGetValue(permission, out var granted) && !granted;
        }

        internal static void SetPermission(string permission, bool granted)
        {
            var permissions = ReadPermissions();
            permissions[permission] = granted;
            File.WriteAllText(Path.Combine(DataFolder, PermissionsFile), JsonSerializer.Serialize(permissions));
        }

        private static Dictionary<string, bool> ReadPermissions()
        {
            var path = Path.Combine(DataFolder, PermissionsFile);
            return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, bool>>(File.ReadAllText(path)) : new Dictionary<string, bool>();
        }
    }
}

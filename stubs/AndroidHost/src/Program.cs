/*
 * Stand-in for Android starting the app on a phone, and for the user's hands on it. It plays the host's part
 * and no more: Android.App.AndroidHost (stubs/Mono.Android) starts MainApplication (OnCreate) and the
 * MainLauncher activity, or brings back the task it kept; then the user's actions come one a line from the
 * script file named, else from standard input:
 *   tap <view>          taps a view: an id name (framework ids of dialogs too: button1, message, ...),
 *                       <id>#<n> for the n-th view with that id (rows of a list), or "text" for a view showing it
 *   type <view> <text>  types the text into an edit text; a closing \n presses the keyboard's action key
 *   scan <text>         the camera sees a barcode holding the text (\n for a line break in a QR code)
 *   back                presses the back key
 *   screen              prints the current activity, its views (id, text, visibility), dialogs and toasts
 *   quit                leaves the app: Android saves its state and ends the process (as does the script's end)
 * Lines starting with # are comments. Each action waits until the app has settled.
 * Usage: AndroidHost [--data <folder>] [<script>]; the data folder (preferences, cache, kept task) defaults
 * to ./data, and a second run with the same folder resumes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Velrenia.MyScan.Mobile.Droid;
using Host = Android.App.AndroidHost;

namespace AndroidHost
{
    public static class Program
    {
        private static int _toastsSeen;

        public static int Main(string[] args)
        {
            var arguments = args.ToList();
            int data = arguments.IndexOf("--data");
            if (data >= 0)
            {
                Host.DataFolder = arguments[data + 1];
                arguments.RemoveRange(data, 2);
            }
            Xamarin.Essentials.FileSystem.AppDataDirectory = Path.Combine(Host.DataFolder, "files");
            using (var input = arguments.Count > 0 ? File.OpenText(arguments[0]) : Console.In)
            {
                Host.Start(typeof(MainApplication));
                Settle();
                string line;
                while ((line = input.ReadLine()?.Trim()) != null && line != "quit")
                {
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    Console.WriteLine("> " + line);
                    try
                    {
                        Execute(line);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("! " + (e.InnerException ?? e).Message);
                    }
                    Settle();
                }
            }
            Host.Stop();
            return 0;
        }

        /// <summary>Carries out one of the user's actions.</summary>
        private static void Execute(string line)
        {
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string text = line.Substring(words[0].Length).Trim().Replace("\\n", "\n");
            switch (words[0])
            {
                case "tap":
                    Host.Tap(Host.Invoke(() => Find(text)));
                    break;
                case "type":
                    var editText = (TextView)Host.Invoke(() => Find(words[1]));
                    string typed = words.Length > 2 ? words[2].Replace("\\n", "\n") : string.Empty;
                    Host.Invoke(() =>
                    {
                        editText.Text = typed.TrimEnd('\n');
                        if (typed.EndsWith("\n"))
                        {
                            editText.OnEditorAction(ImeAction.Done);
                        }
                    });
                    break;
                case "scan":
                    if (!Host.Invoke(() => RenrinoCamera.Camera.Scan(text)))
                    {
                        Console.WriteLine("! the scanner is not reading");
                    }
                    break;
                case "back":
                    Host.PressBack();
                    break;
                case "screen":
                    Console.Write(Host.Invoke(Screen));
                    break;
                default:
                    Console.WriteLine("! unknown action: " + words[0]);
                    break;
            }
        }

        /// <summary>The current activity and its views that have an id or show something, the dialogs over it, new toasts.</summary>
        private static string Screen()
        {
            var activity = Host.CurrentActivity;
            var lines = new List<string> { "activity " + activity?.GetType().Name };
            AddViews(lines, activity?.Window.DecorView);
            foreach (var dialog in Host.Dialogs)
            {
                lines.Add("dialog " + dialog.GetType().Name);
                AddViews(lines, dialog.Window.DecorView);
            }
            var toasts = Host.Toasts;
            lines.AddRange(toasts.Skip(_toastsSeen).Select(toast => "toast \"" + toast + "\""));
            _toastsSeen = toasts.Count;
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        private static void AddViews(List<string> lines, View top)
        {
            foreach (var view in Views(top, false))
            {
                string content = Host.Describe(view);
                if (view.Id > 0 || content.Length > 0)
                {
                    string state = view.Visibility == ViewStates.Visible ? string.Empty : " (" + view.Visibility.ToString().ToLowerInvariant() + ")";
                    lines.Add($"  {IdName(view)} \"{content.Replace("\n", "\\n")}\"{state}");
                }
            }
        }

        /// <summary>The shown view on top that the words name: id, id#n or "text".</summary>
        private static View Find(string name)
        {
            var shown = Views(Host.TopView, true).ToList();
            if (name.StartsWith("\""))
            {
                return shown.FirstOrDefault(v => Host.Describe(v) == name.Trim('"'))
                    ?? throw new InvalidOperationException("no view shows " + name);
            }
            string[] parts = name.Split('#');
            int n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
            return shown.Where(v => IdName(v) == parts[0]).Skip(n - 1).FirstOrDefault()
                ?? throw new InvalidOperationException("no view " + name);
        }

        /// <summary>The view and the views in it, the hidden ones (without what they hold) too unless onlyShown.</summary>
        private static IEnumerable<View> Views(View view, bool onlyShown)
        {
            if (view == null || (onlyShown && view.Visibility != ViewStates.Visible))
            {
                yield break;
            }
            yield return view;
            if (view is ViewGroup group && view.Visibility == ViewStates.Visible)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    foreach (var child in Views(group.GetChildAt(i), onlyShown))
                    {
                        yield return child;
                    }
                }
            }
        }

        private static string IdName(View view)
        {
            return view.Id > 0 ? view.Resources.GetResourceEntryName(view.Id) : "-";
        }

        /// <summary>Waits until the app has settled: its main thread and its worker threads are quiet and no progress dialog shows.</summary>
        private static void Settle()
        {
            var end = DateTime.UtcNow.AddSeconds(30);
            while (DateTime.UtcNow < end)
            {
                Host.WaitIdle(TimeSpan.FromMilliseconds(300), end - DateTime.UtcNow);
                ThreadPool.GetAvailableThreads(out int available, out _);
                ThreadPool.GetMaxThreads(out int max, out _);
                if (available == max && Host.WaitIdle(TimeSpan.FromMilliseconds(300), TimeSpan.Zero)
                    && !Host.Dialogs.Any(d => d is ProgressDialog))
                {
                    return;
                }
                Thread.Sleep(50);
            }
        }
    }
}

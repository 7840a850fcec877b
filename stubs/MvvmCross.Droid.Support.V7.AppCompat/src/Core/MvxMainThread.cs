/*
 * Stand-in for MvvmCross' main thread dispatcher on Android: runs UI work on the app's main looper, at once
 * when already there.
 */
using System;
using System.Threading.Tasks;
using Android.OS;

namespace MvvmCross.Platforms.Android.Core
{
    internal static class MvxMainThread
    {
        public static void Run(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(action);
            }
        }

        public static Task<T> RunAsync<T>(Func<T> function)
        {
            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Run(() =>
            {
                try
                {
                    completion.SetResult(function());
                }
                catch (Exception e)
                {
                    completion.SetException(e);
                }
            });
            return completion.Task;
        }
    }
}

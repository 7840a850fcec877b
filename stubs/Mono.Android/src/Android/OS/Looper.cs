/*
 * Stand-in for Mono.Android's Android.OS.Looper: the app's main (UI) thread and its message queue. The main
 * looper is one thread that runs what is posted to it, in order; the host (Android.App.AndroidHost) runs
 * the app's lifecycle and the user's actions on it, as Android does.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Lazy<Looper> _mainLooper = new Lazy<Looper>(() => new Looper());

        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Thread _thread;
        private long _lastRunTicks = DateTime.UtcNow.Ticks;
        private int _running;

        private Looper()
        {
            _thread = new Thread(Loop) { Name = "main", IsBackground = true };
            _thread.Start();
        }

        public static Looper MainLooper => _mainLooper.Value;

        /// <summary>Whether the calling thread is this looper's thread.</summary>
        public bool IsCurrentThread => System.Threading.Thread.CurrentThread == _thread;

        /// <summary>Whether nothing is queued or running and nothing ran for the given time.</summary>
        internal bool IsIdleFor(TimeSpan quiet)
        {
            return _queue.Count == 0 && Volatile.Read(ref _running) == 0
                && DateTime.UtcNow.Ticks - Interlocked.Read(ref _lastRunTicks) >= quiet.Ticks;
        }

        internal void Post(Action action)
        {
            _queue.Add(action);
        }

        private void Loop()
        {
            foreach (Action action in _queue.GetConsumingEnumerable())
            {
                Interlocked.Exchange(ref _running, 1);
                try
                {
                    action();
                }
                finally
                {
                    Interlocked.Exchange(ref _lastRunTicks, DateTime.UtcNow.Ticks);
                    Interlocked.Exchange(ref _running, 0);
                }
            }
        }
    }
}

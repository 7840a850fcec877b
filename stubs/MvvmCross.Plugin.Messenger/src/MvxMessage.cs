/*
 * Stand-in for MvvmCross.Plugin.Messenger's message base and subscription types: a message knows its
 * sender; a subscription is held strongly or weakly; its token ends it when disposed.
 */
using System;

namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }

        public object Sender { get; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly object _keptAction;
        private Action _unsubscribe;

        public MvxSubscriptionToken(Guid id, Action unsubscribe, object keptAction)
        {
            Id = id;
            _unsubscribe = unsubscribe;
            _keptAction = keptAction;
        }

        public Guid Id { get; }

        public void Dispose()
        {
            _unsubscribe?.Invoke();
            _unsubscribe = null;
        }
    }
}

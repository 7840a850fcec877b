/*
 * Stand-in for MvvmCross.Plugin.Messenger's IMvxMessenger and its hub. Publish hands a message to every
 * live subscription for its type, on the publishing thread. A strong subscription holds its action; a
 * weak one holds it only through a WeakReference, so it lasts as long as its token (which holds the
 * action) or the action's owner is alive, and is dropped once collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Plugin.Messenger
{
    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;

        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken)
            where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message)
            where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Type, Dictionary<Guid, Func<Action<object>>>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Func<Action<object>>>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
        {
            if (deliveryAction == null)
            {
                throw new ArgumentNullException(nameof(deliveryAction));
            }

            Func<Action<object>> subscription;
            if (reference == MvxReference.Strong)
            {
                subscription = () => message => deliveryAction((TMessage)message);
            }
            else
            {
                var weakAction = new WeakReference<Action<TMessage>>(deliveryAction);
                subscription = () => weakAction.TryGetTarget(out var action) ? message => action((TMessage)message) : (Action<object>)null;
            }

            var id = Guid.NewGuid();
            lock (_lock)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var subscriptions))
                {
                    _subscriptions[typeof(TMessage)] = subscriptions = new Dictionary<Guid, Func<Action<object>>>();
                }

                subscriptions[id] = subscription;
            }

            return new MvxSubscriptionToken(id, () => Unsubscribe(typeof(TMessage), id), deliveryAction);
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken)
            where TMessage : MvxMessage
        {
            if (subscriptionToken != null)
            {
                Unsubscribe(typeof(TMessage), subscriptionToken.Id);
            }
        }

        public void Publish<TMessage>(TMessage message)
            where TMessage : MvxMessage
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            List<KeyValuePair<Guid, Func<Action<object>>>> subscriptions;
            lock (_lock)
            {
                if (!_subscriptions.TryGetValue(message.GetType(), out var forType))
                {
                    return;
                }

                subscriptions = forType.ToList();
            }

            foreach (var subscription in subscriptions)
            {
                var action = subscription.Value();
                if (action == null)
                {
                    Unsubscribe(message.GetType(), subscription.Key);
                }
                else
                {
                    action(message);
                }
            }
        }

        private void Unsubscribe(Type messageType, Guid id)
        {
            lock (_lock)
            {
                if (_subscriptions.TryGetValue(messageType, out var subscriptions))
                {
                    subscriptions.Remove(id);
                }
            }
        }
    }
}

/*
 * Stand-in for MvvmCross.WeakSubscription's WeakSubscribe on INotifyPropertyChanged: the source holds
 * only a weak reference to the handler's target, so the subscription does not keep a view alive. The
 * returned subscription keeps the handler for as long as it is held, and Dispose ends it.
 */
using System;
using System.ComponentModel;

namespace MvvmCross.WeakSubscription
{
    public static class MvxWeakSubscriptionExtensions
    {
        public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe(this INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> eventHandler)
        {
            return new MvxNotifyPropertyChangedEventSubscription(source, eventHandler);
        }
    }

    public class MvxNotifyPropertyChangedEventSubscription : IDisposable
    {
        private readonly INotifyPropertyChanged _source;
        private readonly WeakReference<EventHandler<PropertyChangedEventArgs>> _eventHandler;
        private EventHandler<PropertyChangedEventArgs> _keptEventHandler;

        public MvxNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> eventHandler)
        {
            _source = source;
            _keptEventHandler = eventHandler;
            _eventHandler = new WeakReference<EventHandler<PropertyChangedEventArgs>>(eventHandler);
            _source.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_eventHandler.TryGetTarget(out var eventHandler))
            {
                eventHandler(sender, e);
            }
            else
            {
                Dispose();
            }
        }

        public void Dispose()
        {
            _keptEventHandler = null;
            _source.PropertyChanged -= OnPropertyChanged;
        }
    }
}

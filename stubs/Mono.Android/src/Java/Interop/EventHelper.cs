/*
 * Stand-in for Java.Interop's EventHelper: the bindings' C# events over a Java listener. All handlers of one
 * event sit on one implementor object, which is handed to Java when the first handler comes and taken back
 * when the last one goes.
 */
using System;

namespace Java.Interop
{
    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor,
            Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (!(implementor?.Target is TImplementor current))
            {
                current = creator();
                implementor = new WeakReference(current, true);
                setListener(current);
            }
            add(current);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor,
            Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (implementor?.Target is TImplementor current)
            {
                remove(current);
                if (empty(current))
                {
                    unsetListener(current);
                    implementor = null;
                }
            }
        }
    }
}

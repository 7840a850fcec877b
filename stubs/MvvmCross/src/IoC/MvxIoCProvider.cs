/*
 * Stand-in for MvvmCross.IoC.MvxIoCProvider: a thread-safe container of singletons, built at once or
 * on first use. A type is built through its public
 * constructor with the most parameters whose types all resolve. Initialize() makes the container
 * that Mvx.IoCProvider returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Base;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : MvxSingleton<IMvxIoCProvider>, IMvxIoCProvider
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();

        public static IMvxIoCProvider Initialize()
        {
            return Instance ?? new MvxIoCProvider();
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (!TryResolve(type, out var resolved))
            {
                throw new InvalidOperationException($"Failed to resolve type {type.FullName}");
            }

            return resolved;
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = TryResolve(typeof(T), out var value);
            resolved = value as T;
            return found;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            lock (_lock)
            {
                _resolvers.TryGetValue(type, out resolver);
            }

            resolved = resolver?.Invoke();
            return resolver != null;
        }

        public void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
            => SetResolver(typeof(TInterface), () => instance);

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        public object IoCConstruct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                var arguments = new object[parameters.Length];
                var resolvedAll = true;
                for (var i = 0; i < parameters.Length && resolvedAll; i++)
                {
                    if (TryResolve(parameters[i].ParameterType, out var argument))
                    {
                        arguments[i] = argument;
                    }
                    else if (parameters[i].HasDefaultValue)
                    {
                        arguments[i] = parameters[i].DefaultValue;
                    }
                    else
                    {
                        resolvedAll = false;
                    }
                }

                if (resolvedAll)
                {
                    return constructor.Invoke(arguments);
                }
            }

            throw new InvalidOperationException($"Failed to construct {type.FullName}: no public constructor whose parameters all resolve");
        }

        public object ConstructAndRegisterSingleton(Type type)
        {
            var instance = IoCConstruct(type);
            SetResolver(type, () => instance);
            return instance;
        }

        public TInterface ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            var instance = (TInterface)IoCConstruct(typeof(TType));
            RegisterSingleton(instance);
            return instance;
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => SetResolver(typeof(TInterface), Lazily(() => IoCConstruct(typeof(TType))));

        private Func<object> Lazily(Func<object> constructor)
        {
            object instance = null;
            var gate = new object();
            return () =>
            {
                lock (gate)
                {
                    return instance ??= constructor();
                }
            };
        }

        private void SetResolver(Type type, Func<object> resolver)
        {
            lock (_lock)
            {
                _resolvers[type] = resolver;
            }
        }
    }
}

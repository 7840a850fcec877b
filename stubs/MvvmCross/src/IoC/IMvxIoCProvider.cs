/*
 * Stand-in for MvvmCross.IoC.IMvxIoCProvider: the container the app registers its services in and
 * resolves them from; constructors of the types it builds get their parameters from it.
 */
using System;

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        T Resolve<T>() where T : class;

        object Resolve(Type type);

        bool TryResolve<T>(out T resolved) where T : class;

        bool TryResolve(Type type, out object resolved);

        void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class;

        T IoCConstruct<T>() where T : class;

        object IoCConstruct(Type type);

        object ConstructAndRegisterSingleton(Type type);

        TInterface ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;

        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;
    }
}

using System;
namespace VELRENIA.General.Core
{
    /// <summary>
    /// Implements a dependency injection container.
    /// </summary>
    public interface IDIContainer
    {
        /// <summary>
        /// register type.
        /// </summary>
        /// <typeparam name="TInterface">The type to register.</typeparam>
        /// <typeparam name="TImplementation">The implementing type.</typeparam>
        void Register<TInterface, TImplementation>() where TImplementation : TInterface, new();
        void Register<TInterface>(TInterface implementation);
        void RegisterType<TInterface, TImplementation>() where TImplementation : TInterface ;
        void Register<TInterface>(string name, TInterface implementation);
        TInterface Resolve<TInterface>();
        TType Resolve<TType>(string name);
        TType Resolve<TType>(System.Type type);
        object Resolve(System.Type type);
        IDIContainer CreateChild();
        void Clear();

    }
}

/*
 * Small dependency container shared through the lazily created Instance. Three tables drive
 * Resolve: factories keyed by type, factories keyed by name and type, and interface-to-class
 * mappings. A type with no factory is built through its single public constructor, with each
 * parameter resolved the same way. An interface with no class mapping falls back to a class in the
 * same namespace whose name drops the interface's first character. Each Register call replaces any
 * earlier entry for the same key, and CreateChild copies all three tables.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace VELRENIA.General.Core
{
    public class DIContainer : IDIContainer
    {
        /// <summary>
        /// Factory that runs on each resolve; it either builds a new object or returns a captured
        /// one.
        /// </summary>
        private delegate object Create();

        /// <summary>
        /// Shared through Instance; assigning null makes the next read create a fresh, empty
        /// container.
        /// </summary>
        private static IDIContainer container;
        private Dictionary<Type, Create> mappings = new Dictionary<Type, Create>();
        private Dictionary<KeyValuePair<string, Type>, Create> namedMappings = new Dictionary<KeyValuePair<string, Type>, Create>();
        private Dictionary<Type, Type> typeMapping = new Dictionary<Type, Type>();

        private DIContainer()
        {
            this.mappings = new Dictionary<Type, Create>();
            this.typeMapping = new Dictionary<Type, Type>();
        }

        public static IDIContainer Instance
        {
            get
            {
                if (container == null)
                {
                    container = new DIContainer();
                }

                return container;
            }

            set
            {
                container = value;
            }
        }

        public void Clear()
        {
            this.mappings.Clear();
            this.typeMapping.Clear();
            this.namedMappings.Clear();
        }

        /// <summary>
        /// Used only by Resolve(Type), when the requested interface has no factory; the class is
        /// then built through its constructor on every resolve.
        /// </summary>
        public void RegisterType<TInterface, TImplementation>() where TImplementation : TInterface
        {
            if (this.typeMapping.ContainsKey(typeof(TInterface)))
            {
                this.typeMapping.Remove(typeof(TInterface));
            }

            this.typeMapping.Add(typeof(TInterface), typeof(TImplementation));
        }

        /// <summary>
        /// Transient: every resolve runs new TImplementation(), so each caller gets a new object.
        /// </summary>
        public void Register<TInterface, TImplementation>() where TImplementation : TInterface, new()
        {
            if (this.mappings.ContainsKey(typeof(TInterface)))
            {
                this.mappings.Remove(typeof(TInterface));
            }

            this.mappings.Add(typeof(TInterface), () => new TImplementation());
        }

        public void Register<TInterface>(TInterface implementation)
        {
            if (this.mappings.ContainsKey(typeof(TInterface)))
            {
                this.mappings.Remove(typeof(TInterface));
            }

            // The lambda captures this one object, so every resolve returns the same instance.
            this.mappings.Add(typeof(TInterface), () => implementation);
        }

        public void Register<TInterface>(String name, TInterface implementation)
        {
            var identifier = new KeyValuePair<string, Type>(name, typeof(TInterface));
            if(this.namedMappings.ContainsKey(identifier))
            {
                this.namedMappings.Remove(identifier);
            }

            this.namedMappings.Add(identifier, () => implementation);
        }

        public TInterface Resolve<TInterface>()
        {
            return (TInterface)this.Resolve(typeof(TInterface));
        }

        /// <summary>
        /// The factory lookup uses TType, not the type argument. With an IFoo factory registered,
        /// Resolve&lt;IFoo&gt;(typeof(Foo)) calls that factory; without one, it builds Foo and
        /// casts it to IFoo.
        /// </summary>
        public TType Resolve<TType>(Type type)
        {
            var key = typeof(TType);

            if (!this.mappings.ContainsKey(key))
            {
                return (TType)this.Resolve(type);
            }

            return (TType)(this.mappings[key])();
        }

        public TType Resolve<TType>(String name)
        {
            var key = new KeyValuePair<string, Type>(name, typeof(TType));

            if (!this.namedMappings.ContainsKey(key))
            {
                // With no entry under this name, falls back to the unnamed resolution of TType.
                return (TType)this.Resolve(typeof(TType));
            }
            
            return (TType)(this.namedMappings[key])();
        }

        private ConstructorInfo GetConstructor(Type type)
        {
            // Exactly one public instance constructor is accepted; zero or several throw the
            // matching exception.
            var constructors = type.GetConstructors( BindingFlags.Instance | BindingFlags.Public );
            if (constructors.Length > 1)
            {
                throw new VELRENIA.General.Exceptions.MoreThanOnePublicConstructorsFoundException();
            }

            if (constructors.Length == 0)
            {
                throw new Exceptions.NoPublicConstructorsFoundException();
            }

            return constructors[0];
        }

        private object[] ResolveParametersForConstructor(ConstructorInfo constructor)
        {
            var parameters = constructor.GetParameters();
            var resolvedParameters = new Object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                ParameterInfo parameter = parameters[i];
                // Each parameter goes back through Resolve(Type), so dependencies are built
                // recursively, and an interface parameter with no resolvable class is passed as
                // null.
                var resolvedParameter = this.Resolve(parameter.ParameterType);
                resolvedParameters[i] = resolvedParameter;
            }

            return resolvedParameters;
        }

        public Object Resolve(Type type)
        {
            if (!this.mappings.ContainsKey(type))
            {
                var implementaiton = type;

                if (type.IsInterface)
                {
                    if (this.typeMapping.ContainsKey(implementaiton))
                    {
                        implementaiton = this.typeMapping[implementaiton];
                    }
                    else
                    {
                        // For example, Shop.IOrderService becomes "Shop.OrderService", looked up
                        // only in the interface's own assembly. If no such type exists, GetType
                        // returns null and Resolve returns null.
                        var fullTypePath = type.Namespace + "." + type.Name.Substring(1);
                        implementaiton = type.Assembly.GetType(fullTypePath);
                    }
                }

                if (implementaiton != null)
                {
                    var constructor = GetConstructor(implementaiton);
                    if (constructor != null)
                    {
                        object[] parameters = this.ResolveParametersForConstructor(constructor);
                        return constructor.Invoke(parameters);
                    }
                }

                return null;
            }

            // Factory entries are checked first, ahead of type mappings and the constructor path.
            return (this.mappings[type])();
        }

        public IDIContainer CreateChild()
        {
            // The child shares the factory delegates, so an instance registered with
            // Register<TInterface>(implementation) is the same object in both containers, but
            // later registrations on either container don't reach the other.
            var child = new DIContainer();
            foreach (var key in this.mappings.Keys)
            {
                child.mappings.Add(key, this.mappings[key]);
            }

            foreach (var key in this.typeMapping.Keys)
            {
                child.typeMapping.Add(key, this.typeMapping[key]);
            }

            foreach (var key in this.namedMappings.Keys)
            {
                child.namedMappings.Add(key, this.namedMappings[key]);
            }

            return child;
        }
    }
}

/*
 * Builds dictionaries of compiled getter and setter delegates and PropertyInfo objects for every
 * instance property of T, public or not. This happens once for each closed type T, so later code
 * can read and write properties by name without reflecting on each call. The static constructor
 * fills the dictionaries. The two Build methods turn a property's accessor into an expression tree
 * and compile it to a delegate that takes T and object.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;


namespace VELRENIA.General
{
    public static class ReflectionCache<T>
    {
        public static IDictionary<string, Action<T, object>> SetterList;
        public static IDictionary<string, Func<T, object>> GetterList;
        public static IDictionary<string, PropertyInfo> HashProperties;
        public static IDictionary<int, PropertyInfo> OrderedHashProperties;

        static ReflectionCache()
        {

            // Lookups ignore case, so a key from HashProperties, which is upper-cased, still finds
            // the matching GetterList entry. Two property names that are equal apart from case
            // make Add throw, which surfaces as a TypeInitializationException on first use.
            SetterList = new Dictionary<string, Action<T, object>>(StringComparer.OrdinalIgnoreCase);
            GetterList = new Dictionary<string, Func<T, object>>(StringComparer.OrdinalIgnoreCase);
            HashProperties = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            OrderedHashProperties = new SortedList<int, PropertyInfo>();

            var type = typeof(T);
            var properties = new List<PropertyInfo>();
            foreach (var prop in type.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                    properties.Add(prop);
            }

            foreach (var propertyInfo in properties)
            {
                HashProperties[propertyInfo.Name.ToUpper()] = propertyInfo;
                // A property with no setter at all, not even a private one, gets no setter entry.
                if (propertyInfo.GetSetMethod(true) != null)
                    SetterList.Add(propertyInfo.Name, BuildUntypedSetter(propertyInfo));
                GetterList.Add(propertyInfo.Name, BuildUntypedGetter(propertyInfo));
            }
        }

        /// <summary>
        /// Compiles (t, p) =&gt; t.set(p cast to the property type). The cast unboxes, so the boxed
        /// value must be exactly the property's type: a boxed int passed to a long property throws
        /// InvalidCastException, and null passed to a value-type property throws.
        /// </summary>
        static public Action<T, object> BuildUntypedSetter(PropertyInfo propertyInfo)
        {
            var targetType = propertyInfo.DeclaringType;
            var methodInfo = propertyInfo.GetSetMethod(true);
            var exTarget = Expression.Parameter(targetType, "t");
            var exValue = Expression.Parameter(typeof(object), "p");
            var exBody = Expression.Call(exTarget,
              // if needed can perform custom converter here instead of just convert
              methodInfo, Expression.Convert(exValue, propertyInfo.PropertyType));
            var lambda = Expression.Lambda<Action<T, object>>(exBody, exTarget, exValue);
            var action = lambda.Compile();
            return (action);
        }

        /// <summary>
        /// Compiles t =&gt; (object)t.get(), which boxes value-type results.
        /// </summary>
        static public Func<T, object> BuildUntypedGetter(PropertyInfo propertyInfo)
        {
            var targetType = propertyInfo.DeclaringType;
            var methodInfo = propertyInfo.GetGetMethod(true);
            var returnType = methodInfo.ReturnType;

            var exTarget = Expression.Parameter(targetType, "t");
            var exBody = Expression.Call(exTarget, methodInfo);
            var exBody2 = Expression.Convert(exBody, typeof(object));

            var lambda = Expression.Lambda<Func<T, object>>(exBody2, exTarget);
            var action = lambda.Compile();
            return (action);
        }

    }
}

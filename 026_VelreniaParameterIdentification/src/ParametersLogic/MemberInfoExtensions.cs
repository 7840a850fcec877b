using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velrenia.ParameterIdentification.ParametersLogic
{
    /// <summary>
    /// Reflection helpers for the members that carry parameter attributes.
    /// </summary>
    public static class MemberInfoExtensions
    {
        /// <summary>
        /// Gets the public instance properties and fields of the type that carry an attribute of type T, by parameter name.
        /// </summary>
        public static IDictionary<string, MemberInfo> GetAttributeMembers<T>(this Type type) where T : ConfigurableAttribute
        {
            var members = new Dictionary<string, MemberInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (var member in type.GetMembers(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!(member is PropertyInfo) && !(member is FieldInfo))
                {
                    continue;
                }

                foreach (T attribute in member.GetCustomAttributes(typeof(T), true))
                {
                    if (!string.IsNullOrEmpty(attribute.Name))
                    {
                        members[attribute.Name] = member;
                    }
                }
            }

            return members;
        }

        /// <summary>
        /// Gets the type of the value that the property or field holds.
        /// </summary>
        public static Type GetMemberDataType(this MemberInfo member)
        {
            return member is PropertyInfo property ? property.PropertyType : ((FieldInfo)member).FieldType;
        }

        /// <summary>
        /// Sets the value of the property or field on the target object.
        /// </summary>
        public static void SetMemberValue(this MemberInfo member, object value, object target)
        {
            if (member is PropertyInfo property)
            {
                property.SetValue(target, value, null);
            }
            else
            {
                ((FieldInfo)member).SetValue(target, value);
            }
        }
    }
}

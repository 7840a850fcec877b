using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Selfscan.Attributes
{
    /// <summary>
    /// Converts attribute values to and from the text that an <see cref="AttributeCollection"/> holds.
    /// </summary>
    public static class AttributeFormatter
    {
        private static readonly string[] DateFormats = { "yyMMdd", "yyyyMMdd" };

        /// <summary>
        /// Gives the text form of a value: culture-invariant for numbers and dates, "true"/"false" for
        /// booleans, the member name for enums and ToString() for anything else.
        /// </summary>
        /// <param name="value">The value, or null.</param>
        /// <returns>The text form, or null for null.</returns>
        public static string SerializeAttribute(object value)
        {
            if (value == null)
            {
                return null;
            }

            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }

            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        /// <summary>
        /// Reads a value of the given type from its text form. Besides strings, enums, booleans (also
        /// as a number, non-zero being true), dates (also yyMMdd and yyyyMMdd) and the types that a
        /// TypeConverter reads, it reads any type with a static TryParse or TryCreate(text, out value).
        /// An empty text is null for a nullable type.
        /// </summary>
        /// <param name="value">The text form.</param>
        /// <param name="type">The type to read.</param>
        /// <param name="result">The value read.</param>
        /// <returns>True if the text is a value of the type.</returns>
        public static bool TryDeserializeAttribute(string value, Type type, out object result)
        {
            if (type.IsAssignableFrom(typeof(string)))
            {
                result = value;
                return true;
            }

            Type nullableType = Nullable.GetUnderlyingType(type);
            if (nullableType != null && string.IsNullOrEmpty(value))
            {
                result = null;
                return true;
            }

            type = nullableType ?? type;
            result = null;
            if (value == null)
            {
                return false;
            }

            if (type.IsEnum)
            {
                return Enum.TryParse(type, value, true, out result);
            }

            if (type == typeof(bool))
            {
                bool flag;
                decimal number;
                if (bool.TryParse(value, out flag))
                {
                    result = flag;
                }
                else if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                {
                    result = number != 0m;
                }
                return result != null;
            }

            DateTime date;
            if (type == typeof(DateTime) && DateTime.TryParseExact(value, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                result = date;
                return true;
            }

            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (converter.CanConvertFrom(typeof(string)))
            {
                try
                {
                    result = converter.ConvertFromInvariantString(value);
                    return true;
                }
                catch (Exception)
                {
                    result = null;
                    return false;
                }
            }

            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if ((method.Name == "TryParse" || method.Name == "TryCreate")
                    && method.ReturnType == typeof(bool)
                    && parameters.Length == 2
                    && parameters[0].ParameterType.IsAssignableFrom(typeof(string))
                    && parameters[1].ParameterType == type.MakeByRefType())
                {
                    object[] arguments = { value, null };
                    bool parsed = (bool)method.Invoke(null, arguments);
                    result = parsed ? arguments[1] : null;
                    return parsed;
                }
            }

            return false;
        }
    }
}

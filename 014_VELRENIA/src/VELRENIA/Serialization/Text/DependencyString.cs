/*
 * Builds an object from text of the form TypeName(arg, arg, ...), where the type part may end with
 * a comma and an assembly name. Resolve splits the text into a type name and raw argument strings,
 * finds the type, and takes the first public instance constructor whose parameter count matches.
 * It converts each argument according to that constructor's parameter types and invokes it. An
 * argument can be a nested dependency string, a quoted string, an enum or boolean name, a number
 * or other IConvertible value, or a placeholder {n} for the nth extra object passed to Resolve.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace VELRENIA.Serialization.Text
{
    public static class DependencyString
    {
        private const char OpenParameters = '(';
        private const char CloseParameters = ')';
        private const char ParameterSeparator = ',';
        private const char Quote = '"';
        private const char OpenInject = '{';
        private const char CloseInject = '}';

        /// <summary>
        /// The cast throws InvalidCastException when the resolved type is not assignable to
        /// BaseType, which can happen for namespace-qualified names because that lookup skips the
        /// base-type check.
        /// </summary>
        public static BaseType Resolve<BaseType>(string @string, params object[] injectParameters)
        {
            return (BaseType)DependencyString.Resolve(typeof(BaseType), @string, injectParameters);
        }

        /// <summary>
        /// Any failure returns false with a default value: bad format, failed type lookup, a failed
        /// conversion, a constructor that throws, or the final cast.
        /// </summary>
        public static bool TryResolve<BaseType>(string @string, out BaseType @object, params object[] injectParameters)
        {
            try
            {
                @object = DependencyString.Resolve<BaseType>(@string, injectParameters);
                return true;
            }
            catch
            {
                @object = default(BaseType);
                return false;
            }
        }

        public static object Resolve(Type expected, string @string, params object[] injectParameters)
        {
            string typeName;
            IList<string> strparams;
            // Example: Ns.Widget(1, "a") gives the type name Ns.Widget and the raw arguments 1 and
            // "a" with a leading space; each argument is trimmed later.
            if (!TryParseString(@string, out typeName, out strparams))
                throw new FormatException("Incorrect format: '" + @string + "'");
            Type type;
            try
            {
                type = ResolveType(expected, typeName);
            }
            catch (Exception ex)
            {
                // Every lookup failure, including Assembly.Load errors, is wrapped so callers see
                // one exception type with the cause inside.
                throw new TypeLoadException("Error resolving type '" + typeName + "'", ex);
            }
            ConstructorInfo constructor;
            // Only the parameter count selects the constructor. When several share that count, the
            // first one returned by reflection is used, and its parameter types decide how every
            // argument is converted.
            if (!TryGetConstructor(type, strparams.Count, out constructor))
                throw new TypeLoadException("Parameter count mismatch for '" + typeName + "'");
            object[] objparams = ResolveParameters(constructor, strparams, injectParameters);
            return constructor.Invoke(objparams);
        }

        /// <summary>
        /// desc has exactly parameters.Count entries because the constructor was chosen by that
        /// count, so desc[i] is in range.
        /// </summary>
        private static object[] ResolveParameters(ConstructorInfo constructor, IList<string> parameters, object[] injectParameters)
        {
            ParameterInfo[] desc = constructor.GetParameters();

            List<object> list = new List<object>();
            for (int i = 0; i < parameters.Count; i++)
            {
                string aParameter = parameters[i].Trim();
                Type type = desc[i].ParameterType;
                // An empty argument, as in Widget(, 2), passes null whatever the parameter type.
                if (string.IsNullOrEmpty(aParameter))
                {
                    list.Add(null);
                    continue;
                }
                char first = aParameter[0];
                char last = aParameter[aParameter.Length - 1];
                // Text starting with a letter never becomes a plain string. It becomes an enum
                // member, a bool, or a nested dependency string resolved against the parameter
                // type, so string arguments must be quoted.
                if (char.IsLetter(first))
                {
                    if (type.IsEnum)
                    {
                        list.Add(Enum.Parse(type, aParameter));
                        continue;
                    }
                    if (type == typeof(bool))
                    {
                        list.Add(bool.Parse(aParameter));
                        continue;
                    }
                    // Recursion: the argument is resolved as a dependency string whose expected
                    // type is this parameter's type, with the same inject parameters passed down.
                    list.Add(DependencyString.Resolve(type, aParameter, injectParameters));
                    continue;
                }
                // Placeholders are one-based, so {1} takes injectParameters[0]. Non-numeric
                // content inside the braces throws InvalidCastException.
                if ((first == OpenInject) && (last == CloseInject))
                {
                    int index;
                    if (int.TryParse(aParameter.Substring(1, aParameter.Length - 2), out index))
                    {
                        list.Add(injectParameters[index - 1]);
                        continue;
                    }
                    throw new InvalidCastException("Invalid parameter injection format: '" + aParameter + "'");
                }
                if ((first == Quote) && (last == Quote))
                {
                    // The outer quotes are removed and doubled quotes collapse to one, so "a""b"
                    // becomes a"b.
                    list.Add(aParameter.Substring(1, aParameter.Length - 2).Replace("\"\"", "\""));
                    continue;
                }
                // Numbers and other text not starting with a letter, brace or quote are converted
                // with the invariant culture, so 1.5 parses the same under any machine locale.
                if (typeof(IConvertible).IsAssignableFrom(type))
                {
                    list.Add(Convert.ChangeType(aParameter, type, CultureInfo.InvariantCulture));
                    continue;
                }
                list.Add(aParameter);
            }
            return list.ToArray();
        }

        private static bool TryGetConstructor(Type type, int parameterCount, out ConstructorInfo constructor)
        {
            foreach (ConstructorInfo aConstructor in type.GetConstructors(BindingFlags.Public | BindingFlags.Instance))
            {
                if (aConstructor.GetParameters().Length == parameterCount)
                {
                    constructor = aConstructor;
                    return true;
                }
            }
            constructor = null;
            return false;
        }

        /// <summary>
        /// With an assembly name, only that assembly is searched. Otherwise every loaded assembly
        /// is searched in AppDomain order and the first match wins. As a last resort, an assembly
        /// named after the type is loaded and its first type assignable to the base type is used.
        /// </summary>
        private static Type ResolveType(Type baseType, string typeString)
        {
            string typeName;
            string assemblyName;
            bool containsNamespace;
            ParseTypeName(typeString, out typeName, out assemblyName, out containsNamespace);
            if (assemblyName != null)
            {
                Assembly assembly = Assembly.Load(assemblyName);
                Type type;
                if (!TryResolveType(baseType, assembly, typeName, containsNamespace, out type))
                    throw new TypeLoadException("Unable to load type '" + typeName + "' from assembly '" + assemblyName + "'");
                return type;
            }
            else
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type type;
                    if (TryResolveType(baseType, assembly, typeName, containsNamespace, out type))
                        return type;
                }
                string name = typeName + ", Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
                Type result;
                if (!TryResolveType(baseType, Assembly.Load(name), out result))
                    throw new TypeLoadException("Unable to load type '" + typeName + "' from assembly '" + assemblyName + "'");
                return result;
            }
        }

        /// <summary>
        /// Ignores names and takes the first type, in GetTypes order, that is assignable to
        /// baseType.
        /// </summary>
        private static bool TryResolveType(Type baseType, Assembly assembly, out Type type)
        {
            foreach (Type assemblyType in assembly.GetTypes())
            {
                if (baseType.IsAssignableFrom(assemblyType))
                {
                    type = assemblyType;
                    return true;
                }
            }
            type = null;
            return false;
        }

        private static bool TryResolveType(Type baseType, Assembly assembly, string typeName, bool containsNamespace, out Type type)
        {
            // A namespace-qualified name is looked up exactly through Assembly.GetType, without
            // checking baseType. A bare name must match the simple name ordinally and also be
            // assignable to baseType, which separates same-named classes in different namespaces.
            if (containsNamespace)
            {
                type = assembly.GetType(typeName, false);
                return (type != null);
            }
            else
            {
                foreach (Type assemblyType in assembly.GetTypes())
                {
                    if (assemblyType.Name.Equals(typeName, StringComparison.Ordinal) && baseType.IsAssignableFrom(assemblyType))
                    {
                        type = assemblyType;
                        return true;
                    }
                }
                type = null;
                return false;
            }
        }

        private static void ParseTypeName(string typeString, out string typeName, out string assemblyName, out bool containsNamespace)
        {
            // The last comma splits off the assembly. Ns.Widget, Lib gives type Ns.Widget,
            // assembly Lib and containsNamespace true; Widget alone gives no assembly and
            // containsNamespace false.
            int commaIndex = typeString.LastIndexOf(',');
            if (commaIndex < 0)
            {
                // type is "typeName"
                assemblyName = null;
                commaIndex = typeString.Length;
            }
            else
            {
                // type is "typeName, assemblyName"
                assemblyName = typeString.Substring(commaIndex + 1).Trim();
            }
            // "typeName" or "typeName, assemblyName"

            containsNamespace = typeString.LastIndexOf('.', commaIndex - 1) >= 0;

            typeName = typeString.Substring(0, commaIndex).Trim();
        }

        private static bool TryParseString(string aString, out string typeName, out IList<string> strParams)
        {
            aString = aString.Trim();
            int index = aString.IndexOf(OpenParameters);
            if (index < 0)
            {
                typeName = aString;
                strParams = new string[0];
                return true;
            }
            // Once a '(' is present, the trimmed text must end with ')', or Resolve reports a
            // format error.
            if (aString[aString.Length - 1] != CloseParameters)
            {
                typeName = null;
                strParams = null;
                return false;
            }
            // The first '(' ends the type name. For Widget(1,2), with length 11 and '(' at 6, the
            // arguments are the 3 characters starting at 7, which is 1,2.
            typeName = aString.Substring(0, index);
            // empty parentheses name the parameterless constructor
            strParams = index + 2 == aString.Length ? new string[0] : ParseParameters(aString, index + 1, aString.Length - index - 2);
            return true;
        }

        /// <summary>
        /// Parses a parameter section into a sequence of parameters;
        ///     separators inside double quotes or nested parentheses
        ///         do not split parameters
        /// </summary>
        /// <param name="string">String.</param>
        /// <param name="index">Index.</param>
        /// <param name="count">Count.</param>
        private static IList<string> ParseParameters(string @string, int index, int count)
        {
            if (@string == null)
                throw new ArgumentNullException("string");
            int paramIndex = index;
            int paramEnd = index + count;
            bool isQuote = false;
            int nesting = 0;
            List<string> result = new List<string>();
            for (int i = index; i < paramEnd; i++)
            {
                // Inside quotes only a quote matters. A doubled quote closes and at once reopens,
                // so escaped quotes do not end the quoted text.
                if (isQuote)
                {
                    char current = @string[i];
                    if (current == Quote)
                        isQuote = false;
                    continue;
                }
                switch (@string[i])
                {
                    case '*':
                        break;
                    case '+':
                        break;
                    // Example: 1, B(2, 3), "x, y" splits into three arguments, because the commas
                    // inside B(...) are at nesting 1 and the comma in "x, y" is inside quotes.
                    case ParameterSeparator:
                        if (nesting == 0)
                        {
                            result.Add(@string.Substring(paramIndex, i - paramIndex));
                            paramIndex = i + 1;
                        }
                        break;
                    case OpenParameters:
                        nesting++;
                        break;
                    case CloseParameters:
                        nesting--;
                        break;
                    case Quote:
                        isQuote = true;
                        break;
                }
            }
            // The last argument has no trailing comma, so it is added after the loop; a section
            // without commas yields a single argument.
            result.Add(@string.Substring(paramIndex, paramEnd - paramIndex));
            return result;
        }
    }
}

/*
 * Turns objects into display text and back through a static registry of serializer and
 * deserializer delegates keyed by type, filled in the static constructor and extendable with
 * RegisterSerializer. Serialize and Deserialize map a type to a registry key with
 * GetSerializerType and call the matching delegate; container handlers call them again for each
 * element, key and value. Arrays, lists and dictionaries join element text with separator
 * characters through EscapeSequence, escaping separators and backslashes at each nesting level so
 * that each split undoes exactly one level. Types without a specific handler are written field by
 * field through reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Velrenia.ParameterIdentification.TextHelpers
{
    public static class TextFormatter
    {
        public delegate string SerializeDelegate(object data);
        public delegate object DeserializeDelegate(string data, Type outputType);

        /// <summary>
        /// Each container kind has its own separator, and nested text is escaped with EscapeChar
        /// before joining.
        /// </summary>
        public const char ArraySplitChar = ';';
        public const char ListSplitChar = ',';
        public const char DictionarySplitChar = '|';
        public const char KeyValueSplitChar = '=';
        public const char EscapeChar = '\\';

        /// <summary>
        /// Keyed by exact type or by the fallback keys GetSerializerType returns;
        /// RegisterSerializer always writes both maps together, so a key found here is also in
        /// _deserializers.
        /// </summary>
        private static readonly Dictionary<Type, SerializeDelegate> _serializers = new Dictionary<Type, SerializeDelegate>();
        private static readonly Dictionary<Type, DeserializeDelegate> _deserializers = new Dictionary<Type, DeserializeDelegate>();


        /// <summary>
        /// Replaces any existing pair for the type. A registered concrete type wins over the Array,
        /// Enum, List, Dictionary and object fallbacks because exact matches are checked first; the
        /// change is seen by all callers, since the maps are static.
        /// </summary>
        public static void RegisterSerializer(Type type, SerializeDelegate serializer, DeserializeDelegate deserializer)
        {
            _serializers[type] = serializer;
            _deserializers[type] = deserializer;
        }

        /// <summary>
        /// Generic definitions and the base types Enum, Array and object are registered only as
        /// fallback keys for GetSerializerType.
        /// </summary>
        static TextFormatter()
        {
            RegisterSerializer(typeof(Enum), SerializeEnum, DeserializeEnum);
            RegisterSerializer(typeof(List<>), SerializeList, DeserializeList);
            RegisterSerializer(typeof(Array), SerializeArray, DeserializeArray);
            RegisterSerializer(typeof(string), SerializeString, DeserializeString);
            RegisterSerializer(typeof(object), SerializeObject, DeserializeObject);

            RegisterSerializer(typeof(Int32), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(Boolean), SerializeBoolean, DeserializeBoolean);
            RegisterSerializer(typeof(Byte), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(Char), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(UInt32), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(Int64), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(SByte), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(Single), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(Int16), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(UInt64), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(Double), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(UInt16), SerializePrimitive, DeserializePrimitive);

            RegisterSerializer(typeof(Dictionary<,>), SerializeDictionary, DeserializeDictionary);
            RegisterSerializer(typeof(IMDCSerializable), SerializeISerializable, DeserializeISerializable);
        }
        
        public static string Serialize(object data)
        {
            if (data == null)
            {
                // Null becomes "", which DeserializeObject reads back as null but
                // DeserializeString reads as "".
                return "";
            }

            // The runtime type is used, so a value held as object is still written by its actual
            // type.
            return _serializers[GetSerializerType(data.GetType())](data);
        }

        public static object Deserialize(string data, Type type)
        {
            return _deserializers[GetSerializerType(type)](data, type);
        }


        /// <summary>
        /// Order matters: an exact registration wins, then arrays, enums, List&lt;&gt; and
        /// Dictionary&lt;,&gt;. Any other generic type throws, even one implementing
        /// IMDCSerializable, e.g. Deserialize with typeof(int?). Everything else that is not
        /// IMDCSerializable falls back to field-wise object serialization.
        /// </summary>
        private static Type GetSerializerType(Type dataType)
        {
            if (_serializers.ContainsKey(dataType))
            {
                return dataType;
            }
            if (dataType.IsArray)
            {
                return typeof(Array);
            }
            if (dataType.IsEnum)
            {
                return typeof(Enum);
            }
            if (dataType.IsGenericType)
            {
                if (dataType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return typeof(List<>);
                }
                if (dataType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                {
                    return typeof(Dictionary<,>);
                }
                throw new SerializationException("Unable to serialize Generic types other than List<> and Dictionary<,>");
            }
            if (typeof(IMDCSerializable).IsAssignableFrom(dataType))
            {
                return typeof(IMDCSerializable);
            }
            return typeof(object);
        }


        public static string SerializePrimitive(object data)
        {
            // ToString uses the current culture, as does the Parse call used for reading.
            return data.ToString();
        }

        public static object DeserializePrimitive(string data, Type resultType)
        {
            // A char needs exactly one character; any other length throws below.
            if (resultType == typeof(char))
            {
                if (data.Length == 1)
                {
                    return data[0];
                }
            }
            else
            {
                // Other types are parsed through a public static Parse(string) found by
                // reflection; a type without one throws.
                var parseMethod = resultType.GetMethod("Parse", new Type[] { typeof(string) });
                if (parseMethod != null)
                {
                    return parseMethod.Invoke(null, new[] { (object)data });
                }
            }
            throw new SerializationException();
        }

        public static string SerializeBoolean(object data)
        {
            return data.ToString();
        }

        /// <summary>
        /// Never throws: empty text is false, and only a first character of 1, j, t or y in either
        /// case counts as true, so "True" and "yes" give true while "False", "0" or "2" give false.
        /// </summary>
        public static object DeserializeBoolean(string data, Type resultType)
        {
            if (String.IsNullOrEmpty(data))
            {
                return false;
            }

            switch (data[0])
            {
                case '1':
                case 'j':
                case 't':
                case 'y':
                case 'J':
                case 'T':
                case 'Y':
                    return true;
                default:
                    return false;
            }
        }


        public static string SerializeString(object data)
        {
            // Strings are written as is; containers escape them when joining.
            return (string)data;
        }

        public static object DeserializeString(string data, Type nResultType)
        {
            return data;
        }


        public static string SerializeArray(object data)
        {
            var d = (Array)data;
            var e = d.GetEnumerator();
            var serializedElements = new string[d.Length];
            int i = 0;
            while (e.MoveNext())
            {
                serializedElements[i] = Serialize(e.Current);
                i++;
            }

            // Elements are joined with ';', with ';' and backslash escaped inside each, so a
            // nested array "1;2" appears as 1\;2 inside its parent.
            return EscapeSequence.EscapeJoin(serializedElements, ArraySplitChar, EscapeChar);
        }

        public static object DeserializeArray(string data, Type resultType)
        {
            var elementType = resultType.GetElementType();
            // An empty string always yields a zero-length array.
            if (data == "")
            {
                return Array.CreateInstance(elementType, 0);
            }

            // SplitUnescape undoes one level of escaping, restoring each element's own text before
            // recursing.
            var parts = EscapeSequence.SplitUnescape(data, ArraySplitChar, EscapeChar);
            var array = Array.CreateInstance(elementType, parts.Length);
            for (int i = 0; i < parts.Length; i++)
            {
                array.SetValue(Deserialize(parts[i], elementType), i);
            }

            return array;
        }


        public static string SerializeList(object data)
        {
            var d = (IList)data;
            var e = d.GetEnumerator();
            var serializedElements = new string[d.Count];
            var i = 0;
            while (e.MoveNext())
            {
                serializedElements[i] = Serialize(e.Current);
                i++;
            }

            // Same scheme as arrays, with ',' as the separator.
            return EscapeSequence.EscapeJoin(serializedElements, ListSplitChar, EscapeChar);
        }

        public static object DeserializeList(string data, Type resultType)
        {
            // Needs a type with a public parameterless constructor that implements IList, as
            // List<T> does; "" gives an empty list.
            var result = (IList)Activator.CreateInstance(resultType);
            if (data != "")
            {
                var parts = EscapeSequence.SplitUnescape(data, ListSplitChar, EscapeChar);
                for (var i = 0; i < parts.Length; i++)
                {
                    result.Add(Deserialize(parts[i], resultType.GetGenericArguments()[0]));
                }
            }

            return result;
        }


        public static string SerializeDictionary(object data)
        {
            var d = (IDictionary)data;
            var e = d.GetEnumerator();
            var parts = new string[d.Count];
            int i = 0;
            while (e.MoveNext())
            {
                // Each entry becomes key=value with '=' escaped inside, and the outer join escapes
                // the backslashes again: key x=y with value 1 becomes x\=y=1, then x\\=y=1 in the
                // final text.
                parts[i] = EscapeSequence.EscapeJoin(
                    new string[] { Serialize(e.Key), Serialize(e.Value) },
                    KeyValueSplitChar,
                    EscapeChar);
                i++;
            }

            return EscapeSequence.EscapeJoin(parts, DictionarySplitChar, EscapeChar);
        }

        public static object DeserializeDictionary(string data, Type resultType)
        {
            var d = (IDictionary)Activator.CreateInstance(resultType);
            if (data != "")
            {
                foreach (var part in EscapeSequence.SplitUnescape(data, DictionarySplitChar, EscapeChar))
                {
                    // The outer split restores x\=y=1, where the first '=' follows one backslash
                    // and is skipped, so the key is x=y. An entry without '=' makes kv[1] throw,
                    // and a repeated key makes Add throw.
                    var kv = EscapeSequence.SplitUnescape(part, KeyValueSplitChar, EscapeChar);
                    d.Add(Deserialize(kv[0], resultType.GetGenericArguments()[0]), Deserialize(kv[1], resultType.GetGenericArguments()[1]));
                }
            }
            return d;
        }


        private static string SerializeISerializable(object data)
        {
            return ((IMDCSerializable)data).Serialize();
        }

        private static object DeserializeISerializable(string data, Type resultType)
        {
            // Requires a public parameterless constructor; the result is whatever the instance's
            // Deserialize returns, which need not be the created instance.
            var result = (IMDCSerializable)Activator.CreateInstance(resultType);
            return result.Deserialize(data);
        }


        private static string SerializeEnum(object data)
        {
            // Flag combinations come out as "A, B" and values without a name as a number.
            return data.ToString();
        }

        private static object DeserializeEnum(string data, Type resultType)
        {
            // A case-sensitive name match is parsed as is; anything else, including numeric text
            // and flag lists, is parsed ignoring case.
            if (Enum.IsDefined(resultType, data))
            {
                return Enum.Parse(resultType, data, false);
            }
            return Enum.Parse(resultType, data, true);
        }


        private static string SerializeObject(object data)
        {
            var t = data.GetType();
            // Only the runtime type must carry [Serializable]; base classes are not checked.
            if ((t.Attributes & TypeAttributes.Serializable) == 0)
            {
                throw new SerializationException("The type '" + t.Name + "' is not marked with a SerializableAttribute");
            }

            var fields = new List<string>();
            // Walks from the runtime type up to object, taking the private and public instance
            // fields declared at each level, including auto-property backing fields, and skipping
            // fields marked [NonSerialized].
            for (var ct = t; ct != null; ct = ct.BaseType)
            {
                foreach (var fi in ct.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (fi.GetCustomAttributes(typeof(NonSerializedAttribute), false).Length == 0)
                    {
                        // Each field becomes name=value with the value serialized recursively; the
                        // entries are then joined with '|'.
                        fields.Add(EscapeSequence.EscapeJoin(
                            new string[] { Serialize(fi.Name), Serialize(fi.GetValue(data)) },
                            KeyValueSplitChar,
                            EscapeChar));
                    }
                }
            }

            return EscapeSequence.EscapeJoin(fields.ToArray(), DictionarySplitChar, EscapeChar);
        }

        private static object DeserializeObject(string data, Type resultType)
        {
            if (data == "")
            {
                // Empty text gives null rather than an instance.
                return null;
            }
            var fields = EscapeSequence.SplitUnescape(data, DictionarySplitChar, EscapeChar);
            // Passing true allows a non-public parameterless constructor.
            var result = Activator.CreateInstance(resultType, true);
            var fieldInfos = new List<FieldInfo>();
            // Fields are gathered starting from the derived type, the same order in which
            // SerializeObject writes them.
            for (var ct = resultType; ct != null; ct = ct.BaseType)
            {
                fieldInfos.AddRange(ct.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            }

            foreach (var part in fields)
            {
                var kv = EscapeSequence.SplitUnescape(part, KeyValueSplitChar, EscapeChar);
                var fieldName = (string)Deserialize(kv[0], typeof(string));
                var fi = fieldInfos.Find(f => f.Name == fieldName);
                // A name that matches no remaining field throws, including a name repeated more
                // times than there are fields with that name.
                if (fi == null)
                {
                    throw new SerializationException("The type '" + resultType.Name + "' does not contain a field named '" + fieldName + "'");
                }
                // Removing each matched field lets a later entry with the same name, such as a
                // base class's private field, bind to the next field in hierarchy order. Fields
                // missing from the text keep the values set by the constructor.
                fieldInfos.Remove(fi);
                fi.SetValue(result, Deserialize(kv[1], fi.FieldType));
            }
            return result;
        }
    }
}

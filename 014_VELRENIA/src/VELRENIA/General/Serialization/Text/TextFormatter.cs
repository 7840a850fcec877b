#if NETCOREAPP
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace VELRENIA.General.Serialization.Text
{
    /// <summary>
    /// Implements methods to format a complex object into a textual representation.
    /// </summary>
    public static class TextFormatter
    {
        #region Constants
        /// <summary>
        /// Character used as a delimiter between array elements. 
        /// </summary>
        public const char ARRAY_SPLIT_CHAR = ';';

        /// <summary>
        /// Character used as a delimiter between list elements.
        /// </summary>
        public const char LIST_SPLIT_CHAR = ',';

        /// <summary>
        /// Character used as a delimiter between dictionary elements.
        /// </summary>
        public const char DICTIONARY_SPLIT_CHAR = '|';

        /// <summary>
        /// Character used as a delimiter between a dictionary key and value.
        /// </summary>
        public const char KEYVALUE_SPLIT_CHAR = '=';

        /// <summary>
        /// Character used as a escape character so that the other delimiter characters can be escaped.
        /// </summary>
        public const char ESCAPE_CHAR = '\\';

        private static readonly Dictionary<Type, SerializeDelegate> serializers;

        private static readonly Dictionary<Type, DeserializeDelegate> deserializers;
        #endregion

        #region Custom Serializers
        /// <summary>
        /// Registers a custom serializer.
        /// </summary>
        public static void RegisterSerializer(Type type, SerializeDelegate serializer, DeserializeDelegate deserializer)
        {
            serializers[type] = serializer;
            deserializers[type] = deserializer;
        }
        #endregion

        #region Static Constructor
        static TextFormatter()
        {
            serializers = new Dictionary<Type, SerializeDelegate>();
            deserializers = new Dictionary<Type, DeserializeDelegate>();

            RegisterSerializer(typeof(Enum), SerializeEnum, DeserializeEnum);
            RegisterSerializer(typeof(List<>), SerializeList, DeserializeList);
            RegisterSerializer(typeof(Array), SerializeArray, DeserializeArray);
            RegisterSerializer(typeof(string), SerializeString, DeserializeString);
            RegisterSerializer(typeof(object), SerializeObject, DeserializeObject);
            RegisterSerializer(typeof(int), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(bool), SerializeBoolean, DeserializeBoolean);
            RegisterSerializer(typeof(byte), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(char), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(uint), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(long), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(sbyte), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(float), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(short), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(ulong), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(double), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(ushort), SerializePrimitive, DeserializePrimitive);
            RegisterSerializer(typeof(Dictionary<,>), SerializeDictionary, DeserializeDictionary);
            RegisterSerializer(typeof(IMDCSerializable), SerializeISerializable, DeserializeISerializable);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Serializes the specified data.
        /// </summary>
        public static string Serialize(object data)
        {
            if (data == null)
                return string.Empty;
            return serializers[GetSerializerType(data.GetType())](data);
        }

        /// <summary>
        /// Deserializes the specified data.
        /// </summary>
        public static object Deserialize(string data, Type type)
        {
            return deserializers[GetSerializerType(type)](data, type);
        }

        private static Type GetSerializerType(Type dataType)
        {
            if (serializers.ContainsKey(dataType))
                return dataType;
            if (dataType.IsArray)
                return typeof(Array);
            if (dataType.IsEnum)
                return typeof(Enum);
            if (dataType.IsGenericType)
            {
                if (dataType.GetGenericTypeDefinition() == typeof(List<>))
                    return typeof(List<>);
                if (dataType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                    return typeof(Dictionary<,>);
                throw new SerializationException("Unable to serialize Generic types other than List<> and Dictionary<,>");
            }
            if (typeof(IMDCSerializable).IsAssignableFrom(dataType))
                return typeof(IMDCSerializable);
            return typeof(object);
        }
        #endregion

        #region Serialize/Deserialize
        /// <summary>
        /// Serializes the type.
        /// </summary>
        public static string SerializePrimitive(object data)
        {
            return data.ToString();
        }

        /// <summary>
        /// Deserializes the type.
        /// </summary>
        public static object DeserializePrimitive(string data, Type resultType)
        {
            if (resultType == typeof(char))
            {
                if (data.Length == 1)
                    return data[0];
            }
            else
            {
                MethodInfo method = resultType.GetMethod("Parse", new Type[] { typeof(string) });
                if (method != null)
                    return method.Invoke(null, new object[] { data });
            }
            throw new SerializationException();
        }

        /// <summary>
        /// Serializes the type.
        /// </summary>
        public static string SerializeBoolean(object data)
        {
            return data.ToString();
        }

        /// <summary>
        /// Deserializes the type.
        /// </summary>
        public static object DeserializeBoolean(string data, Type resultType)
        {
            if (string.IsNullOrEmpty(data))
                return false;
            // Support Y, Yes, T, True, J, Ja, 1
            switch (data[0])
            {
                case 'Y':
                case 'y':
                case 'T':
                case 't':
                case 'J':
                case 'j':
                case '1':
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Serializes the type.
        /// </summary>
        public static string SerializeString(object data)
        {
            return (string)data;
        }

        /// <summary>
        /// Deserializes the type.
        /// </summary>
        public static object DeserializeString(string data, Type nResultType)
        {
            return data;
        }

        /// <summary>
        /// Serializes the type.
        /// </summary>
        public static string SerializeArray(object data)
        {
            Array array = ((Array)data);
            IEnumerator enumerator = array.GetEnumerator();
            string[] items = new string[array.Length];
            int i = 0;
            while (enumerator.MoveNext())
            {
                items[i] = Serialize(enumerator.Current);
                i++;
            }
            return EscapeSequence.EscapeJoin(items, ARRAY_SPLIT_CHAR, ESCAPE_CHAR);
        }

        /// <summary>
        /// Deserializes the type.
        /// </summary>
        public static object DeserializeArray(string data, Type resultType)
        {
            Type elementType = resultType.GetElementType();
            if (data == string.Empty)
                return Array.CreateInstance(elementType, 0);
            string[] elementData = EscapeSequence.SplitUnescape(data, ARRAY_SPLIT_CHAR, ESCAPE_CHAR);
            Array array = Array.CreateInstance(elementType, elementData.Length);
            for (int i = 0; i < elementData.Length; i++)
                array.SetValue(Deserialize(elementData[i], elementType), i);
            return array;
        }

        /// <summary>
        /// Serializes the type.
        /// </summary>
        public static string SerializeList(object data)
        {
            IList list = ((IList)data);
            IEnumerator enumerator = list.GetEnumerator();
            string[] items = new string[list.Count];
            int i = 0;
            while (enumerator.MoveNext())
            {
                items[i] = Serialize(enumerator.Current);
                i++;
            }
            return EscapeSequence.EscapeJoin(items, LIST_SPLIT_CHAR, ESCAPE_CHAR);
        }

        /// <summary>
        /// Deserializes the type.
        /// </summary>
        public static object DeserializeList(string data, Type resultType)
        {
            IList list = (IList)Activator.CreateInstance(resultType);
            if (data != string.Empty)
            {
                string[] elementData = EscapeSequence.SplitUnescape(data, LIST_SPLIT_CHAR, ESCAPE_CHAR);
                for (int i = 0; i < elementData.Length; i++)
                    list.Add(Deserialize(elementData[i], resultType.GetGenericArguments()[0]));
            }
            return list;
        }

        /// <summary>
        /// Serializes the type.
        /// </summary>
        public static string SerializeDictionary(object data)
        {
            IDictionary dictionary = ((IDictionary)data);
            IDictionaryEnumerator enumerator = dictionary.GetEnumerator();
            string[] items = new string[dictionary.Count];
            int i = 0;
            while (enumerator.MoveNext())
            {
                items[i] = EscapeSequence.EscapeJoin(new string[] { Serialize(enumerator.Key), Serialize(enumerator.Value) }, KEYVALUE_SPLIT_CHAR, ESCAPE_CHAR);
                i++;
            }
            return EscapeSequence.EscapeJoin(items, DICTIONARY_SPLIT_CHAR, ESCAPE_CHAR);
        }

        /// <summary>
        /// Deserializes the type.
        /// </summary>
        public static object DeserializeDictionary(string data, Type resultType)
        {
            IDictionary dictionary = ((IDictionary)Activator.CreateInstance(resultType));
            if (data != string.Empty)
            {
                string[] elementData = EscapeSequence.SplitUnescape(data, DICTIONARY_SPLIT_CHAR, ESCAPE_CHAR);
                foreach (string element in elementData)
                {
                    string[] keyValue = EscapeSequence.SplitUnescape(element, KEYVALUE_SPLIT_CHAR, ESCAPE_CHAR);
                    dictionary.Add(Deserialize(keyValue[0], resultType.GetGenericArguments()[0]), Deserialize(keyValue[1], resultType.GetGenericArguments()[1]));
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Serializes the type.
        /// </summary>
        private static string SerializeISerializable(object data)
        {
            return ((IMDCSerializable)data).Serialize();
        }

        /// <summary>
        /// Deserializes the type.
        /// </summary>
        private static object DeserializeISerializable(string data, Type resultType)
        {
            IMDCSerializable result = (IMDCSerializable)Activator.CreateInstance(resultType);
            return result.Deserialize(data);
        }

        /// <summary>
        /// Serializes the enum to text.
        /// </summary>
        private static string SerializeEnum(object data)
        {
            return data.ToString();
        }

        /// <summary>
        /// Deserializes the enum from text.
        /// </summary>
        private static object DeserializeEnum(string data, Type resultType)
        {
            if (Enum.IsDefined(resultType, data))
                return Enum.Parse(resultType, data);
            return Enum.Parse(resultType, data, true);
        }

        /// <summary>
        /// Serializes the object to text.
        /// </summary>
        private static string SerializeObject(object data)
        {
            Type type = data.GetType();
            if ((type.Attributes & TypeAttributes.Serializable) <= 0)
                throw new SerializationException("The type '" + type.Name + "' is not marked with a SerializableAttribute");
            List<string> fieldData = new List<string>();
            for (Type current = type; current != null; current = current.BaseType)
            foreach (FieldInfo field in current.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (field.GetCustomAttributes(typeof(NonSerializedAttribute), false).Length == 0)
                    fieldData.Add(EscapeSequence.EscapeJoin(new string[] { Serialize(field.Name), Serialize(field.GetValue(data)) }, KEYVALUE_SPLIT_CHAR, ESCAPE_CHAR));
            }
            return EscapeSequence.EscapeJoin(fieldData.ToArray(), DICTIONARY_SPLIT_CHAR, ESCAPE_CHAR);
        }

        /// <summary>
        /// Deserializes the object from text.
        /// </summary>
        private static object DeserializeObject(string data, Type resultType)
        {
            if (data == string.Empty)
                return null;
            string[] fileContents = EscapeSequence.SplitUnescape(data, DICTIONARY_SPLIT_CHAR, ESCAPE_CHAR);
            object result = Activator.CreateInstance(resultType, true);
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type current = resultType; current != null; current = current.BaseType)
                fields.AddRange(current.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            foreach (string fieldData in fileContents)
            {
                string[] keyValue = EscapeSequence.SplitUnescape(fieldData, KEYVALUE_SPLIT_CHAR, ESCAPE_CHAR);
                string name = (string)Deserialize(keyValue[0], typeof(string));
                FieldInfo field = fields.Find(f => f.Name == name);
                if (field == null)
                    throw new SerializationException("The type '" + resultType.Name + "' does not contain a field named '" + name + "'");
                fields.Remove(field);
                field.SetValue(result, Deserialize(keyValue[1], field.FieldType));
            }
            return result;
        }
        #endregion

        #region Delegates
        /// <summary>
        /// A delegate used to get an object from text.
        /// </summary>
        public delegate object DeserializeDelegate(string data, Type outputType);

        /// <summary>
        /// A delegate used to turn an object into text.
        /// </summary>
        public delegate string SerializeDelegate(object data);
        #endregion
    }
}
#endif

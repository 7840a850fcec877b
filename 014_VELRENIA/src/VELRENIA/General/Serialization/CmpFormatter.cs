/*
 * Turns an object graph into a byte array and back, keying each encoded value on a one-byte
 * indicator at its front. Serialize and Deserialize lock the shared FObjects list, run the
 * recursive _Serialize or _Deserialize, and clear the list afterwards. Both directions register
 * strings, arrays, lists, dictionaries, ISerializable values and plain objects in FObjects in
 * matching order, so a repeated reference can be written as a pointer to its index. Containers
 * keep a full type descriptor from CreateTypeIndicator as their first part, and ParseTypeIndicator
 * turns it back into a Type, asking an optional resolver for enum and class names. Parts are
 * chained with ';' terminators and key/value pairs joined with '=', with a backslash escape,
 * through EscapeBytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace VELRENIA.General.Serialization
{
    public static class CmpFormatter
    {

        /// <summary>
        /// Handler shapes. A deserializer receives the whole encoded value, indicator byte
        /// included, plus the resolver for named types. Dispatch reads only the first byte, so each
        /// serializer's output must begin with its own indicator.
        /// </summary>
        delegate object DeserializeDelegate(byte[] nData, TypeResolveDelegate nTypeResolver);
        delegate byte[] SerializeDelegate(object nData);

        /// <summary>
        /// Indicators for composite kinds; primitives and string get theirs in the static
        /// constructor. FDeserializers is keyed by the first byte alone, so no two indicators may
        /// share a byte.
        /// </summary>
        private const byte PRIMITIVE_ARRAY_INDICATOR = (byte)'a';
        private const byte OBJECT_ARRAY_INDICATOR    = (byte)'A';
        private const byte ENUM_INDICATOR            = (byte)'e';
        private const byte LIST_INDICATOR            = (byte)'E';
        private const byte DICTIONARY_INDICATOR      = (byte)'D';
        private const byte ISERIALIZABLE_INDICATOR   = (byte)'x';
        private const byte OBJECT_INDICATOR          = (byte)'O';
        /// <summary>
        /// A value of exactly this one byte means null; _Deserialize checks the length as well as
        /// the byte.
        /// </summary>
        private const byte NULL_INDICATOR            = (byte)'0';
        /// <summary>
        /// Followed by the FObjects index of an object already written or read in the current call.
        /// </summary>
        private const byte POINTER_INDICATOR         = (byte)'*';
        /// <summary>
        /// Framing bytes for EscapeBytes: ';' ends each element of a chain, '=' separates a key
        /// from its value, and the backslash escapes either one inside a part.
        /// </summary>
        private const byte ELEMENT_TERMINATOR        = (byte)';';
        private const byte ESCAPE_INDICATOR          = (byte)'\\';
        private const byte KEYVALUE_SEPARATOR        = (byte)'=';

        /// <summary>
        /// Tables filled once in the static constructor: type to indicator, indicator back to type
        /// (primitives and string only), and indicator to handler.
        /// </summary>
        private static readonly Dictionary<Type, byte> FTypeIndicators;
        private static readonly Dictionary<byte, Type> FIndicatorTypes;
        private static readonly Dictionary<byte, SerializeDelegate> FSerializers;
        private static readonly Dictionary<byte, DeserializeDelegate> FDeserializers;
        /// <summary>
        /// Objects registered so far in the current top-level call, in the order the handlers add
        /// them; a pointer stores an index into it. It is shared by every caller, so each public
        /// entry point locks it and clears it afterwards.
        /// </summary>
        private static readonly List<object> FObjects;
        private static readonly Encoding FEncoding;

        /// <summary>
        /// Builds the full descriptor stored as the first part of containers, enums and objects,
        /// recursing into element and generic argument types. For example, int[] gives {'a','i'},
        /// and List&lt;int&gt; gives 'E' followed by the descriptor for int. An enum or class gives
        /// 'e' or 'O' followed by its serialized Name; encoding that name goes through _Serialize,
        /// which registers the name string in FObjects.
        /// </summary>
        private static byte[] CreateTypeIndicator(Type nType)
        {
            if(FTypeIndicators.ContainsKey(nType)) return new byte[] { FTypeIndicators[nType] };
            if(nType.IsArray)
            {
                Type lType = nType.GetElementType();
                if(lType.IsPrimitive)
                {
                    return new byte[] {
                        PRIMITIVE_ARRAY_INDICATOR, FTypeIndicators[lType]
                    };
                }
                else return EscapeBytes.Prepend(OBJECT_ARRAY_INDICATOR, CreateTypeIndicator(lType));
            }
            if(nType.IsEnum) return EscapeBytes.Prepend(ENUM_INDICATOR, _Serialize(nType.Name));
            if(nType.IsGenericType)
            {
                if(nType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return EscapeBytes.Prepend(LIST_INDICATOR, CreateTypeIndicator(nType.GetGenericArguments()[0]));
                }
                else if(nType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                {
                    // A dictionary descriptor holds the key and value descriptors joined with '=',
                    // e.g. Dictionary<string,int> gives 'D' then '$' '=' 'i'.
                    List<byte[]> i = new List<byte[]>();
                    i.Add(CreateTypeIndicator(nType.GetGenericArguments()[0]));
                    i.Add(CreateTypeIndicator(nType.GetGenericArguments()[1]));
                    return EscapeBytes.Prepend(DICTIONARY_INDICATOR,
                        EscapeBytes.EscapeJoin(i, KEYVALUE_SEPARATOR, ESCAPE_INDICATOR));
                }
                else throw new SerializationException("Unable to serialize generic types other than List and Dictionary");
                
            }
            // An ISerializable type is marked by the bare indicator with no name, because the
            // BinaryFormatter payload carries its own type information.
            if(typeof(ISerializable).IsAssignableFrom(nType)) return new byte[] { ISERIALIZABLE_INDICATOR };
            // Exactly object gets a lone 'O', which ParseTypeIndicator maps back to
            // typeof(object).
            if(nType == typeof(Object)) return new byte[] { OBJECT_INDICATOR };
            return EscapeBytes.Prepend(OBJECT_INDICATOR, _Serialize(nType.Name));
        }

        /// <summary>
        /// Reverses CreateTypeIndicator by switching on the first byte and recursing into the rest.
        /// Names are decoded with _Deserialize, so they are registered in FObjects at the same
        /// points where they were registered when written.
        /// </summary>
        private static Type ParseTypeIndicator(byte[] nIndicator, TypeResolveDelegate nTypeResolver)
        {
            switch(nIndicator[0])
            {
                case OBJECT_ARRAY_INDICATOR:
                case PRIMITIVE_ARRAY_INDICATOR:
                    // Both array kinds parse the element descriptor after the first byte and wrap
                    // it with MakeArrayType.
                    return ParseTypeIndicator(EscapeBytes.SubByte(nIndicator, 1), nTypeResolver).MakeArrayType();
                case LIST_INDICATOR:
                    return typeof(List<>).MakeGenericType(
                        new Type[] { ParseTypeIndicator(EscapeBytes.SubByte(nIndicator, 1), nTypeResolver) });
                case DICTIONARY_INDICATOR:
                    List<byte[]> i = EscapeBytes.SplitUnescape(EscapeBytes.SubByte(nIndicator, 1),
                        KEYVALUE_SEPARATOR, ESCAPE_INDICATOR);
                    return typeof(Dictionary<,>).MakeGenericType(
                        new Type[] { ParseTypeIndicator(i[0], nTypeResolver), ParseTypeIndicator(i[1], nTypeResolver) });
                case ENUM_INDICATOR:
                    return ResolveType((string)_Deserialize(
                        EscapeBytes.SubByte(nIndicator, 1), nTypeResolver), nTypeResolver);
                // Nothing concrete is stored for ISerializable; the value's own bytes decide what
                // BinaryFormatter builds.
                case ISERIALIZABLE_INDICATOR:
                    return typeof(Object);
                case OBJECT_INDICATOR:
                    if(nIndicator.Length == 1) return typeof(Object);
                    return ResolveType((string)_Deserialize(EscapeBytes.SubByte(nIndicator, 1), nTypeResolver), nTypeResolver);
                default:
                    // Any other descriptor must be a single primitive or string indicator, or it
                    // throws.
                    if(nIndicator.Length == 1 && FIndicatorTypes.ContainsKey(nIndicator[0])) return FIndicatorTypes[nIndicator[0]];
                    throw new SerializationException("Type unknown: '" + Encoding.UTF8.GetString(nIndicator, 0, nIndicator.Length) + "'");
            }
        }

        /// <summary>
        /// Without a resolver, every named enum or class type becomes typeof(object). The resolver
        /// receives the plain Name, not a qualified name.
        /// </summary>
        private static Type ResolveType(string nTypeName, TypeResolveDelegate nTypeResolver)
        {
            if(nTypeResolver == null) return typeof(object);
            return nTypeResolver(nTypeName);
        }

        /// <summary>
        /// The primitives are entered first, and the loop copies them into the reverse table and
        /// the handler tables. String is added after the loop so that it gets its own handlers. '*'
        /// has only a deserializer, because _Serialize writes pointers directly.
        /// </summary>
        static CmpFormatter()
        {
            FTypeIndicators    = new Dictionary<Type, byte>();
            FIndicatorTypes    = new Dictionary<byte, Type>();
            FSerializers       = new Dictionary<byte, SerializeDelegate>();
            FDeserializers     = new Dictionary<byte, DeserializeDelegate>();
            FObjects           = new List<object>();
            FEncoding          = Encoding.UTF8;

            FTypeIndicators[typeof(bool)]   = (byte)'!';
            FTypeIndicators[typeof(sbyte)]  = (byte)'b';
            FTypeIndicators[typeof(byte)]   = (byte)'B';
            FTypeIndicators[typeof(char)]   = (byte)'c';
            FTypeIndicators[typeof(float)]  = (byte)'f';
            FTypeIndicators[typeof(double)] = (byte)'d';
            FTypeIndicators[typeof(short)]  = (byte)'s';
            FTypeIndicators[typeof(ushort)] = (byte)'S';
            FTypeIndicators[typeof(int)]    = (byte)'i';
            FTypeIndicators[typeof(uint)]   = (byte)'I';
            FTypeIndicators[typeof(long)]   = (byte)'l';
            FTypeIndicators[typeof(ulong)]  = (byte)'L';

            foreach(var pair in FTypeIndicators)
            {
                FIndicatorTypes[pair.Value] = pair.Key;
                FSerializers[pair.Value]    = SerializePrimitive;
                FDeserializers[pair.Value]  = DeserializePrimitive;
            }

            FTypeIndicators[typeof(string)] = (byte)'$';
            FIndicatorTypes[(byte)'$']      = typeof(string);
            FSerializers[(byte)'$']         = SerializeString;
            FDeserializers[(byte)'$']       = DeserializeString;
            FDeserializers[(byte)'*']       = DeserializePointer;

            FSerializers[OBJECT_ARRAY_INDICATOR]    = SerializeObjectArray;
            FSerializers[PRIMITIVE_ARRAY_INDICATOR] = SerializePrimitiveArray;
            FSerializers[ISERIALIZABLE_INDICATOR]   = SerializeISerializable;
            FSerializers[OBJECT_INDICATOR]          = SerializeObject;
            FSerializers[ENUM_INDICATOR]            = SerializeEnum;
            FSerializers[LIST_INDICATOR]            = SerializeList;
            FSerializers[DICTIONARY_INDICATOR]      = SerializeDictionary;
            FDeserializers[OBJECT_ARRAY_INDICATOR]    = DeserializeObjectArray;
            FDeserializers[PRIMITIVE_ARRAY_INDICATOR] = DeserializePrimitiveArray;
            FDeserializers[ISERIALIZABLE_INDICATOR]   = DeserializeISerializable;
            FDeserializers[OBJECT_INDICATOR]          = DeserializeObject;
            FDeserializers[ENUM_INDICATOR]            = DeserializeEnum;
            FDeserializers[LIST_INDICATOR]            = DeserializeList;
            FDeserializers[DICTIONARY_INDICATOR]      = DeserializeDictionary;
        }

        /// <summary>
        /// The lock keeps concurrent calls from sharing FObjects. The finally clears it even when
        /// serialization throws, so back-references never carry over into the next call.
        /// </summary>
        public static byte[] Serialize(object nData)
        {
            lock(FObjects)
            {
                try { return _Serialize(nData); }
                finally { FObjects.Clear(); }
            }
        }

        /// <summary>
        /// Encodes one value. Null becomes the null byte, an object already in FObjects becomes '*'
        /// plus its index, and anything else is dispatched on its one-byte indicator. Primitives
        /// are never looked up, so they are always written in full. If the same list appears twice
        /// in an array, the second occurrence is written as '*' followed by the index the first one
        /// received.
        /// </summary>
        private static byte[] _Serialize(object nData)
        {
            if(nData == null) return new byte[] { NULL_INDICATOR };
            Type lType = nData.GetType();
            int lIndex = lType.IsPrimitive ? -1 : FObjects.FindIndex(o => ReferenceEquals(o, nData));
            if(lIndex >= 0)
            {
                return EscapeBytes.Prepend(POINTER_INDICATOR, ByteFormatter.GetBytes(lIndex));
            }
            byte lID = GetTypeIndicator(lType);
            return FSerializers[lID](nData);
        }

        /// <summary>
        /// Same locking and clearing as Serialize; passing no resolver means named types resolve to
        /// object.
        /// </summary>
        public static object Deserialize(byte[] nData)
        {
            lock(FObjects)
            {
                try { return _Deserialize(nData, null); }
                finally { FObjects.Clear(); }
            }
        }

        public static object Deserialize(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            lock(FObjects)
            {
                try { return _Deserialize(nData, nTypeResolver); }
                finally { FObjects.Clear(); }
            }
        }

        /// <summary>
        /// The whole array, indicator included, goes to the handler. An empty array or an
        /// unregistered first byte throws.
        /// </summary>
        private static object _Deserialize(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            if(nData.Length == 1 && nData[0] == NULL_INDICATOR) return null;
            return FDeserializers[nData[0]](nData, nTypeResolver);
        }

        /// <summary>
        /// Picks only the dispatch byte, testing in the same order as CreateTypeIndicator: table
        /// entry, array, enum, generic List or Dictionary, ISerializable, and finally plain object.
        /// </summary>
        private static byte GetTypeIndicator(Type nDataType)
        {
            if(FTypeIndicators.ContainsKey(nDataType))
            {
                return (byte)FTypeIndicators[nDataType];
            }
            if(nDataType.IsArray)
            {
                if(nDataType.GetElementType().IsPrimitive)
                {
                    return PRIMITIVE_ARRAY_INDICATOR;
                }
                else
                {
                    return OBJECT_ARRAY_INDICATOR;
                }
            }
            if(nDataType.IsEnum)
            {
                return ENUM_INDICATOR;
            }
            if(nDataType.IsGenericType)
            {
                if(nDataType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return LIST_INDICATOR;
                }
                else if(nDataType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                {
                    return DICTIONARY_INDICATOR;
                }
                else throw new SerializationException("Unable to serialize Generic types other than List<> and Dictionary<,>");
            }
            if(typeof(ISerializable).IsAssignableFrom(nDataType))
            {
                return ISERIALIZABLE_INDICATOR;
            }
            return OBJECT_INDICATOR;
        }

        /// <summary>
        /// The indicator byte is followed by ByteFormatter's encoding of the value. Nothing is
        /// registered in FObjects, which matches DeserializePrimitive.
        /// </summary>
        private static byte[] SerializePrimitive(object nData)
        {
            return EscapeBytes.Prepend(FTypeIndicators[nData.GetType()], ByteFormatter.GetBytes(nData));
        }

        /// <summary>
        /// Drops the indicator and lets ByteFormatter rebuild a value of the type that the
        /// indicator names.
        /// </summary>
        private static object DeserializePrimitive(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            return ByteFormatter.ToObject(EscapeBytes.SubByte(nData, 1), FIndicatorTypes[nData[0]]);
        }

        private static byte[] SerializeString(object nData)
        {
            // The string is registered so that a later identical reference becomes a pointer;
            // DeserializeString registers at the same point.
            FObjects.Add(nData);
            return EscapeBytes.Prepend(FTypeIndicators[typeof(string)], FEncoding.GetBytes((string)nData));
        }

        private static object DeserializeString(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            byte[] lBytes = EscapeBytes.SubByte(nData, 1);
            string lString = FEncoding.GetString(lBytes, 0, lBytes.Length);
            FObjects.Add(lString);
            return lString;
        }

        private static object DeserializePointer(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            // The payload after '*' is an int index into FObjects as filled so far. It can only
            // point backwards, so its target has already been rebuilt.
            return FObjects[(int)ByteFormatter.ToObject(EscapeBytes.SubByte(nData, 1), typeof(int))];
        }

        private static byte[] SerializeObjectArray(object nData)
        {
            // The descriptor is built before the array is registered, and DeserializeObjectArray
            // parses it before registering. This gives any name strings inside the descriptor the
            // same FObjects indices on both sides.
            byte[] lTypeIndicator = CreateTypeIndicator(nData.GetType());
            FObjects.Add(nData);
            System.Collections.IEnumerator i = ((Array)nData).GetEnumerator();
            List<byte[]> lParts = new List<byte[]>();
            lParts.Add(lTypeIndicator);
            while(i.MoveNext()) lParts.Add(_Serialize(i.Current));
            return EscapeBytes.EscapeChain(lParts, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
        }

        private static object DeserializeObjectArray(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            List<byte[]> lBytes = EscapeBytes.UnchainUnescape(nData, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
            Type lType = ParseTypeIndicator(lBytes[0], nTypeResolver);
            lBytes.RemoveAt(0);
            // The array is registered before its elements are read, so an element that points back
            // to the array can find it.
            Array lArray = Array.CreateInstance(lType.GetElementType(), lBytes.Count);
            FObjects.Add(lArray);
            for(int i = 0; i < lBytes.Count; i++)
            {
                lArray.SetValue(_Deserialize(lBytes[i], nTypeResolver), i);
            }

            return lArray;
        }

        private static byte[] SerializeList(object nData)
        {
            // Same layout as an object array: the descriptor first, then one chained part per
            // item.
            byte[] lTypeIndicator = CreateTypeIndicator(nData.GetType());
            FObjects.Add(nData);
            System.Collections.IEnumerator i = ((System.Collections.IList)nData).GetEnumerator();
            List<byte[]> lParts = new List<byte[]>();
            lParts.Add(lTypeIndicator);
            while(i.MoveNext()) lParts.Add(_Serialize(i.Current));
            return EscapeBytes.EscapeChain(lParts, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
        }

        private static object DeserializeList(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            List<byte[]> lBytes = EscapeBytes.UnchainUnescape(nData, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
            Type lType = ParseTypeIndicator(lBytes[0], nTypeResolver);
            lBytes.RemoveAt(0);
            // Creates the concrete List<T> from the descriptor and registers it before adding
            // items, which keeps the FObjects order equal to SerializeList.
            System.Collections.IList lList = (System.Collections.IList)Activator.CreateInstance(lType);
            FObjects.Add(lList);

            for(int i = 0; i < lBytes.Count; i++)
            {
                lList.Add(_Deserialize(lBytes[i], nTypeResolver));
            }
            
            return lList;
        }

        private static byte[] SerializeDictionary(object nData)
        {
            byte[] lTypeIndicator = CreateTypeIndicator(nData.GetType());
            FObjects.Add(nData);
            var lEnum = ((System.Collections.IDictionary)nData).GetEnumerator();
            List<byte[]> lParts = new List<byte[]>();
            lParts.Add(lTypeIndicator);
            // Each entry becomes one part holding the key and value, each encoded through
            // _Serialize and joined with '='. The key is written before the value, and
            // DeserializeDictionary reads them in the same order so FObjects indices line up.
            while(lEnum.MoveNext())
            {
                List<byte[]> lKeyValue = new List<byte[]>();
                lKeyValue.Add(_Serialize(lEnum.Key));
                lKeyValue.Add(_Serialize(lEnum.Value));
                lParts.Add(EscapeBytes.EscapeJoin(lKeyValue, KEYVALUE_SEPARATOR, ESCAPE_INDICATOR));
            }
            return EscapeBytes.EscapeChain(lParts, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
        }

        private static object DeserializeDictionary(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            List<byte[]> lBytes = EscapeBytes.UnchainUnescape(nData, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
            Type lType = ParseTypeIndicator(lBytes[0], nTypeResolver);
            lBytes.RemoveAt(0);
            var lDict = (System.Collections.IDictionary)Activator.CreateInstance(lType);
            FObjects.Add(lDict);

            for(int i = 0; i < lBytes.Count; i++)
            {
                var lKeyValue = EscapeBytes.SplitUnescape(lBytes[i], KEYVALUE_SEPARATOR, ESCAPE_INDICATOR);
                // Keys and values are decoded key first, matching the write order; IDictionary.Add
                // throws if a key repeats.
                lDict.Add(_Deserialize(lKeyValue[0], nTypeResolver), _Deserialize(lKeyValue[1], nTypeResolver));
            }

            return lDict;
        }

        private static byte[] SerializePrimitiveArray(object nData)
        {
            byte[] lTypeIndicator = CreateTypeIndicator(nData.GetType());
            FObjects.Add(nData);
            // Unlike the other containers, ByteFormatter's element bytes are appended unescaped
            // and unchained after the two-byte descriptor, e.g. {'a','d'} for double[].
            byte[] lArrayData = ByteFormatter.GetBytes(nData);
            byte[] lBytes = new byte[lTypeIndicator.Length + lArrayData.Length];
            Buffer.BlockCopy(lTypeIndicator, 0, lBytes, 0, lTypeIndicator.Length);
            Buffer.BlockCopy(lArrayData, 0, lBytes, lTypeIndicator.Length, lArrayData.Length);
            return lBytes;
        }

        private static object DeserializePrimitiveArray(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            // Exactly two bytes form the descriptor, because a primitive element type maps to a
            // single table byte; the rest is read by ByteFormatter as that array type.
            Type lType = ParseTypeIndicator(EscapeBytes.SubByte(nData, 0, 2), nTypeResolver);
            Array lArray = (Array)ByteFormatter.ToObject(EscapeBytes.SubByte(nData, 2), lType);
            FObjects.Add(lArray);
            return lArray;
        }

        private static byte[] SerializeISerializable(object nData)
        {
            FObjects.Add(nData);
            using(MemoryStream lStream = new MemoryStream())
            {
                var lFormatter = new BinaryFormatter();
                // Simple assembly style writes assembly names without version details.
                lFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                lFormatter.Serialize(lStream, nData);
                // Serialize leaves the stream position at the end, so the stream is rewound before
                // its bytes are copied out.
                lStream.Seek(0, SeekOrigin.Begin);
                byte[] lBytes = new byte[lStream.Length];
                lStream.Read(lBytes, 0, lBytes.Length);
                return EscapeBytes.Prepend(ISERIALIZABLE_INDICATOR, lBytes);
            }
        }

        private static object DeserializeISerializable(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            using(MemoryStream lStream = new MemoryStream())
            {
                var lFormatter = new BinaryFormatter();
                lFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                // Everything after the indicator byte is the BinaryFormatter stream, which is
                // rewound before reading. The object is registered only once it exists, which is
                // the same index SerializeISerializable used.
                lStream.Write(nData, 1, nData.Length - 1);
                lStream.Seek(0, SeekOrigin.Begin);
                object lObject = lFormatter.Deserialize(lStream);
                FObjects.Add(lObject);
                return lObject;
            }
        }

        /// <summary>
        /// Writes the enum descriptor and, joined by ';', the underlying type's indicator followed
        /// by the value's bytes, so the second part decodes as an ordinary primitive. For an
        /// int-based enum, the second part starts with 'i'. The enum value itself is not registered
        /// in FObjects.
        /// </summary>
        private static byte[] SerializeEnum(object nData)
        {
            return EscapeBytes.EscapeJoin(
                new List<byte[]>() {
                    CreateTypeIndicator(nData.GetType()),
                    EscapeBytes.Concat(CreateTypeIndicator(Enum.GetUnderlyingType(nData.GetType())),ByteFormatter.GetBytes(nData))
                }, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
        }

        private static object DeserializeEnum(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            List<byte[]> lTokens = EscapeBytes.SplitUnescape(nData, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
            Type lType = ParseTypeIndicator(lTokens[0], nTypeResolver);
            object lValue = _Deserialize(lTokens[1], nTypeResolver);
            // Converts the decoded underlying primitive to the enum type named by the descriptor.
            return Enum.ToObject(lType, lValue);
        }

        /// <summary>
        /// Only types that carry [Serializable] themselves are written; the attribute is not looked
        /// up through inheritance, and other types throw. Each kept field becomes a name=value
        /// part, with the name encoded as a string.
        /// </summary>
        private static byte[] SerializeObject(object nData)
        {
            Type lType = nData.GetType();
            byte[] lTypeIndicator = CreateTypeIndicator(lType);
            FObjects.Add(nData);
            if(lType.GetCustomAttributes(typeof(SerializableAttribute), false).Length > 0)
            {
                var lParts = new List<byte[]>();
                lParts.Add(lTypeIndicator);
                // Walks from the runtime type through each base type, taking only the fields
                // declared at that level, so a private base field that shares a name with a
                // derived field still appears once per declaring type.
                for(Type eType = lType; eType != null; eType = eType.BaseType)
                foreach(var eField in eType.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // Fields marked [NonSerialized] are not written, so on reading they keep
                    // whatever the constructor set.
                    if(eField.GetCustomAttributes(typeof(NonSerializedAttribute), false).Length == 0)
                    {
                        List<byte[]> lKeyValue = new List<byte[]>();
                        lKeyValue.Add(_Serialize(eField.Name));
                        lKeyValue.Add(_Serialize(eField.GetValue(nData)));
                        lParts.Add(EscapeBytes.EscapeJoin(lKeyValue, KEYVALUE_SEPARATOR, ESCAPE_INDICATOR));
                    }
                }
                return EscapeBytes.EscapeChain(lParts, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
            }
            throw new SerializationException("The type '" + lType.Name + "' is not marked with a SerializableAttribute");

        }

        private static object DeserializeObject(byte[] nData, TypeResolveDelegate nTypeResolver)
        {
            List<byte[]> lBytes = EscapeBytes.UnchainUnescape(nData, ELEMENT_TERMINATOR, ESCAPE_INDICATOR);
            Type lType = ParseTypeIndicator(lBytes[0], nTypeResolver);
            lBytes.RemoveAt(0);
            // The parameterless constructor is used even if it is non-public. The object is
            // registered before its fields are read so that a field can point back to its owner.
            object lObject = Activator.CreateInstance(lType, true);
            FObjects.Add(lObject);
            var lFields = new List<FieldInfo>();
            // Fields are collected derived-first, in the same order SerializeObject wrote them.
            for(Type eType = lType; eType != null; eType = eType.BaseType)
                lFields.AddRange(eType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly));
            foreach(var eBytes in lBytes)
            {
                var lKeyValue = EscapeBytes.SplitUnescape(eBytes, KEYVALUE_SEPARATOR, ESCAPE_INDICATOR);
                string lFieldName = (string)_Deserialize(lKeyValue[0], nTypeResolver);
                FieldInfo lField = lFields.Find(f => f.Name == lFieldName);
                if(lField == null) throw new SerializationException("The type '" + lType.Name + "' does not contain a field named '" + lFieldName + "'");
                // A matched field is removed, so a second part with the same name binds to the
                // next field of that name further up the hierarchy.
                lFields.Remove(lField);
                lField.SetValue(lObject, _Deserialize(lKeyValue[1], nTypeResolver));
            }
            return lObject;
        }
    }
}

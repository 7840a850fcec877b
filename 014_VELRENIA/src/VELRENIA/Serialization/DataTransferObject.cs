/*
 * Converts domain objects to transfer objects and back, and keeps a per-instance table mapping
 * enum values to text. A concrete DataTransferObject<ObjectType> fills itself from an object in
 * SetValues and builds a new object in CreateObject. The static Create helpers construct a
 * transfer object with new() and then call SetValues; CreateObjects and CreateObjectArray go the
 * other way. Map registers enum text on an instance, and MapFrom and MapTo then use it through one
 * EnumMapper per enum type. MapFrom and MapTo throw for an enum type until Map has been called for
 * it on that instance.
 */
using System;
using System.Collections.Generic;
using VELRENIA.Text;

namespace VELRENIA.Serialization
{
    // ====================================================================
    // Pattern for object serializable types
    // ====================================================================
    public abstract class DataTransferObject
    {
        /// <summary>
        /// Holds one EnumMapper&lt;T&gt; per enum type, stored as object because mappers of
        /// different closed generic types share the dictionary; TryGetMapper casts them back.
        /// </summary>
        private readonly Dictionary<Type, object> mappers = new Dictionary<Type, object>();

        /// <summary>
        /// Registering the same value again replaces its text. Registering the same text for two
        /// values makes MapTo return the later value, while MapFrom still gives that text for both.
        /// </summary>
        public void Map<EnumType>(EnumType enumValue, string representation)
            where EnumType : struct,  IConvertible
        {
            if (!TryGetMapper<EnumType>(out EnumMapper<EnumType> mapper))
            {
                mapper = new EnumMapper<EnumType>();
                mappers.Add(typeof(EnumType), mapper);
            }
            mapper.Map(enumValue, representation);
        }

        public string MapFrom<EnumType>(EnumType enumValue)
            where EnumType : struct,  IConvertible
        {
            if (!TryGetMapper<EnumType>(out EnumMapper<EnumType> mapper))
            {
                throw new InvalidCastException("No representation available for '" + enumValue + "'");
            }
            return mapper.MapFrom(enumValue);
        }

        public EnumType MapTo<EnumType>(string representation)
            where EnumType : struct,  IConvertible
        {
            // Null or empty text becomes the enum's default value without touching any mapper, so
            // it is accepted even when nothing was registered for this enum type.
            if (string.IsNullOrEmpty(representation))
                return default(EnumType);
            if (!TryGetMapper<EnumType>(out EnumMapper<EnumType> mapper))
            {
                throw new InvalidCastException("Unknown value '" + representation + "'");
            }
            return mapper.MapTo(representation);
        }

        private bool TryGetMapper<EnumType>(out EnumMapper<EnumType> mapper)
            where EnumType : struct,  IConvertible
        {
            if (!mappers.TryGetValue(typeof(EnumType), out object untyped))
            {
                mapper = null;
                return false;
            }
            else
            {
                mapper = untyped as EnumMapper<EnumType>;
                return true;
            }
        }

        /// <summary>
        /// Returns null for a null object instead of a transfer object, so callers must handle null
        /// results.
        /// </summary>
        public static DtoType Create<ObjectType, DtoType>(ObjectType @object)
            where DtoType : DataTransferObject<ObjectType>, new()
        {
            if (@object == null)
                return null;
            var dto = new DtoType();
            dto.SetValues(@object);
            return dto;
        }

        /// <summary>
        /// Each element goes through the single-object Create, so a null element becomes a null
        /// entry and the result keeps the input's count and order.
        /// </summary>
        public static DtoType[] Create<ObjectType, DtoType>(IEnumerable<ObjectType> objects)
            where DtoType : DataTransferObject<ObjectType>, new()
        {
            if (objects == null)
                return null;
            var dtoList = new List<DtoType>();
            foreach (var obj in objects)
            {
                dtoList.Add(DataTransferObject.Create<ObjectType, DtoType>(obj));
            }
            return dtoList.ToArray();
        }

        /// <summary>
        /// Empty input gives a zero-length array here; only the overload called with
        /// returnNullIfEmpty true turns an empty array into null.
        /// </summary>
        public static DtoType[] Create<ObjectType, DtoType>(ObjectType[] objects)
            where DtoType : DataTransferObject<ObjectType>, new()
        {
            return DataTransferObject.Create<ObjectType, DtoType>(objects, false);
        }

        public static DtoType[] Create<ObjectType, DtoType>(ObjectType[] objects, bool returnNullIfEmpty)
            where DtoType : DataTransferObject<ObjectType>, new()
        {
            if (objects == null)
                return null;
            if ((objects.Length == 0) & returnNullIfEmpty)
                return null;
            DtoType[] dtos = new DtoType[objects.Length];
            for (int i = objects.Length - 1; i >= 0; i--)
            {
                dtos[i] = DataTransferObject.Create<ObjectType, DtoType>(objects[i]);
            }
            return dtos;
        }
    }

    /// <summary>
    /// SetValues is protected internal, so only subclasses and this assembly, including the Create
    /// helpers, can fill a transfer object from its source.
    /// </summary>
    public abstract class DataTransferObject<ObjectType> : DataTransferObject
    {
        protected internal abstract void SetValues(ObjectType @object);
        public abstract ObjectType CreateObject();

        /// <summary>
        /// Lazy: CreateObject runs for each transfer object only as the sequence is enumerated, and
        /// again on every re-enumeration.
        /// </summary>
        public static IEnumerable<ObjectType> CreateObjects(IEnumerable<DataTransferObject<ObjectType>> dtos)
        {
            foreach (DataTransferObject<ObjectType> dto in dtos)
            {
                yield return dto.CreateObject();
            }
        }

        /// <summary>
        /// Defaults to an empty array for null input, the opposite default from the Create array
        /// overloads, which return null.
        /// </summary>
        public static ObjectType[] CreateObjectArray(DataTransferObject<ObjectType>[] dtoArray)
        {
            return DataTransferObject<ObjectType>.CreateObjectArray(dtoArray, true);
        }

        public static ObjectType[] CreateObjectArray(DataTransferObject<ObjectType>[] dtoArray, bool returnEmptyIfNull)
        {
            if (dtoArray == null)
            {
                if (!returnEmptyIfNull)
                    return null;
                return new ObjectType[0];
            }
            ObjectType[] objects = new ObjectType[dtoArray.Length];
            for (int i = dtoArray.Length - 1; i >= 0; i--)
            {
                objects[i] = dtoArray[i].CreateObject();
            }
            return objects;
        }
    }

    /// <summary>
    /// Keeps a two-way table between enum values and text, keyed on the value widened to ulong so
    /// one implementation serves every underlying integer type. Static fields exist once per closed
    /// generic type, so the underlying TypeCode and the [Flags] check are computed once per enum
    /// type.
    /// </summary>
    public sealed class EnumMapper<EnumType>
        where EnumType : struct,  IConvertible
    {
        static private readonly TypeCode underlyingTypeCode;
        static private readonly bool flags;

        static EnumMapper()
        {
            underlyingTypeCode = Type.GetTypeCode(Enum.GetUnderlyingType(typeof(EnumType)));
            flags = typeof(EnumType).IsDefined(typeof(FlagsAttribute), false);
        }

        public void Map(EnumType enumValue, string representation)
        {
            ulong value = GetValue(enumValue);
            // Both directions are written so MapFrom and MapTo stay consistent; indexer assignment
            // overwrites duplicates instead of throwing.
            forward[value] = representation;
            reverse[representation] = value;
        }

        readonly Dictionary<ulong, string> forward = new Dictionary<ulong, string>();
        readonly Dictionary<string, ulong> reverse = new Dictionary<string, ulong>();

        public string MapFrom(EnumType enumValue)
        {
            ulong value = GetValue(enumValue);

            // An exact registration wins, so a combined flags value registered with its own text
            // is returned as that text and not decomposed.
            if (forward.TryGetValue(value, out string result))
                return result;

            if (!flags)
                throw new InvalidCastException("No representation available for '" + enumValue + "'");

            // Decomposition tries keys from largest to smallest, taking each key whose bits are
            // all present and clearing them. With 1 as r, 2 as w, 4 as x and value 6: key 4 gives
            // x and leaves 2, key 2 gives w and leaves 0, and the reversed list is returned as "w,
            // x".
            List<string> representations = new List<string>();
            List<ulong> keys = new List<ulong>(forward.Keys);
            keys.Sort(delegate (ulong a, ulong b) { return b.CompareTo(a); });

            foreach (ulong key in keys)
            {
                // Zero sorts last and its bits are contained in any value, so the loop stops
                // there; bits still left over fall through to the exception.
                if (key == 0)
                {
                    break;
                }
                if ((value & key) == key)
                {
                    representations.Add(forward[key]);
                    value &= ~key;
                }
                if (value == 0)
                {
                    representations.Reverse();
                    return string.Join(", ", representations.ToArray());
                }
            }

            throw new InvalidCastException("No representation available for '" + enumValue + "'");
        }

        /// <summary>
        /// For [Flags] enums the text is split on commas, and each trimmed part is looked up and
        /// OR-ed in, so "w, x" becomes 2 | 4 = 6. An unregistered part makes MapToSingle throw.
        /// DataTransferObject.MapTo filters out null and empty text before calling this.
        /// </summary>
        public EnumType MapTo(string representation)
        {
            ulong value;
            if (flags)
            {
                value = 0;
                string[] strings = representation.Split(',');
                foreach (string representationValue in strings)
                {
                    value |= MapToSingle(representationValue.Trim());
                }
            }
            else
            {
                value = MapToSingle(representation);
            }
            return (EnumType)Enum.ToObject(typeof(EnumType), value);
        }

        private ulong MapToSingle(string representation)
        {
            if (!reverse.TryGetValue(representation, out ulong value))
            {
                throw new InvalidCastException("Unknown value '" + representation + "'");
            }
            return value;
        }

        /// <summary>
        /// Signed enums pass through long and are then reinterpreted as ulong, so -1 becomes a key
        /// with all 64 bits set; unsigned enums convert straight to ulong.
        /// </summary>
        private static ulong GetValue(EnumType value)
        {
            switch (underlyingTypeCode)
            {
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                    return (ulong)(long)Convert.ChangeType(value, typeof(long), System.Globalization.CultureInfo.InvariantCulture);

                case TypeCode.Byte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return (ulong)Convert.ChangeType(value, typeof(ulong), System.Globalization.CultureInfo.InvariantCulture);

                default:
                    throw new InvalidCastException("Type supplied is not a valid enumeration");
            }
        }
    }
}

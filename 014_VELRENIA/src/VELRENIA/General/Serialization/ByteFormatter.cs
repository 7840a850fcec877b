/*
 * Converts primitive values, primitive arrays and enums to raw byte arrays and back. Scalars go
 * through BitConverter and arrays through Buffer.BlockCopy, so bytes are in the machine's native
 * byte order and both ends must share it. The object overload of GetBytes dispatches by runtime
 * type to the typed overloads. Enums are routed by reflection to the overload for their underlying
 * type. ToObject is the reverse dispatch: given the bytes and a target Type, it calls the matching
 * To method. No type tag or length is written, so the reader must already know the type, and for
 * arrays the element count comes from the byte length.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace VELRENIA.General.Serialization
{
    public static class ByteFormatter
    {
        /// <summary>
        /// Dispatches on the runtime type of a boxed value. A null argument throws
        /// NullReferenceException at GetType, and a type matched by no branch below throws
        /// SerializationException.
        /// </summary>
        public static byte[] GetBytes(object nValue)
        {
            // Arrays are checked first and copied as raw memory, so an int array of 3 elements
            // gives 12 bytes. Buffer.ByteLength accepts only arrays of primitive elements and
            // throws ArgumentException for others, such as string arrays.
            if (nValue.GetType().IsArray)
            {
                Array lArray = (Array)nValue;
                byte[] lBytes = new byte[Buffer.ByteLength(lArray)];
                System.Buffer.BlockCopy(lArray, 0, lBytes, 0, lBytes.Length);
                return lBytes;
            }
            else if (nValue is System.Int32)
            {
                return GetBytes((Int32)nValue);
            }
            else if (nValue is System.Byte)
            {
                return GetBytes((Byte)nValue);
            }
            else if (nValue is System.Int64)
            {
                return GetBytes((Int64)nValue);
            }
            else if (nValue is System.Single)
            {
                return GetBytes((Single)nValue);
            }
            else if (nValue is System.Double)
            {
                return GetBytes((Double)nValue);
            }
            else if (nValue is System.UInt32)
            {
                return GetBytes((UInt32)nValue);
            }
            else if (nValue is System.UInt64)
            {
                return GetBytes((UInt64)nValue);
            }
            else if (nValue is System.Boolean)
            {
                return GetBytes((Boolean)nValue);
            }
            else if (nValue is System.Char)
            {
                return GetBytes((Char)nValue);
            }
            else if (nValue is System.Int16)
            {
                return GetBytes((Int16)nValue);
            }
            else if (nValue is System.UInt16)
            {
                return GetBytes((UInt16)nValue);
            }
            else if (nValue is System.SByte)
            {
                return GetBytes((SByte)nValue);
            }
            else if (nValue is System.Enum)
            {
                return GetBytes((System.Enum)nValue);
            }
            else
            {
                throw new SerializationException();
            }
        }

        /// <summary>
        /// Looks up, by exact parameter type, the GetBytes overload that takes the enum's
        /// underlying type (int for a default enum) and invokes it statically with the boxed value.
        /// The result carries no enum type information.
        /// </summary>
        public static byte[] GetBytes(System.Enum nValue)
        {
            System.Reflection.MethodInfo lMethodInfo = typeof(ByteFormatter).GetMethod(
                "GetBytes",
                new Type[] { System.Enum.GetUnderlyingType(nValue.GetType()) });
            // GetMethod returns null when no overload has exactly that parameter type, and that
            // case is reported as a SerializationException.
            if (lMethodInfo != null)
            {
                return (byte[])lMethodInfo.Invoke(null, new object[] { nValue });
            }
            else
            {
                throw new System.Runtime.Serialization.SerializationException();
            }
        }

        /// <summary>
        /// BitConverter writes a bool as a single byte.
        /// </summary>
        public static byte[] GetBytes(bool nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        /// <summary>
        /// A byte needs no conversion and is wrapped in a new one-element array.
        /// </summary>
        public static byte[] GetBytes(byte nValue)
        {
            return new byte[] { nValue };
        }

        public static byte[] GetBytes(char nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        public static byte[] GetBytes(double nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        public static byte[] GetBytes(short nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        public static byte[] GetBytes(int nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        public static byte[] GetBytes(long nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        /// <summary>
        /// Buffer.GetByte reads the raw stored byte of the sbyte, so -1 becomes 255 and 5 stays 5.
        /// </summary>
        public static byte[] GetBytes(sbyte nValue)
        {
            return new byte[] { Buffer.GetByte(new sbyte[] { nValue }, 0) };
        }

        public static byte[] GetBytes(float nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        public static byte[] GetBytes(ushort nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        public static byte[] GetBytes(uint nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        public static byte[] GetBytes(ulong nValue)
        {
            return System.BitConverter.GetBytes(nValue);
        }

        /// <summary>
        /// Matches nType exactly, first against scalars and then against one-dimensional primitive
        /// arrays. Enum types and any other type fall through to SerializationException, so an enum
        /// written by GetBytes must be read back as its underlying type and then cast.
        /// </summary>
        public static object ToObject(byte[] nValue, Type nType)
        {
            if (nType == typeof(System.Int32))
            {
                return ToInt32(nValue);
            }
            if (nType == typeof(System.Byte))
            {
                return ToByte(nValue);
            }
            if (nType == typeof(System.Int64))
            {
                return ToInt64(nValue);
            }
            if (nType == typeof(System.Single))
            {
                return ToSingle(nValue);
            }
            if (nType == typeof(System.Double))
            {
                return ToDouble(nValue);
            }
            if (nType == typeof(System.UInt32))
            {
                return ToUInt32(nValue);
            }
            if (nType == typeof(System.UInt64))
            {
                return ToUInt64(nValue);
            }
            if (nType == typeof(System.Boolean))
            {
                return ToBoolean(nValue);
            }
            if (nType == typeof(System.Char))
            {
                return ToChar(nValue);
            }
            if (nType == typeof(System.Int16))
            {
                return ToInt16(nValue);
            }
            if (nType == typeof(System.UInt16))
            {
                return ToUInt16(nValue);
            }
            if (nType == typeof(System.SByte))
            {
                return ToSByte(nValue);
            }
            if (nType == typeof(System.Int32[]))
            {
                return ToInt32Array(nValue);
            }
            if (nType == typeof(System.Byte[]))
            {
                return ToByteArray(nValue);
            }
            if (nType == typeof(System.Int64[]))
            {
                return ToInt64Array(nValue);
            }
            if (nType == typeof(System.Single[]))
            {
                return ToSingleArray(nValue);
            }
            if (nType == typeof(System.Double[]))
            {
                return ToDoubleArray(nValue);
            }
            if (nType == typeof(System.UInt32[]))
            {
                return ToUInt32Array(nValue);
            }
            if (nType == typeof(System.UInt64[]))
            {
                return ToUInt64Array(nValue);
            }
            if (nType == typeof(System.Boolean[]))
            {
                return ToBooleanArray(nValue);
            }
            if (nType == typeof(System.Char[]))
            {
                return ToCharArray(nValue);
            }
            if (nType == typeof(System.Int16[]))
            {
                return ToInt16Array(nValue);
            }
            if (nType == typeof(System.UInt16[]))
            {
                return ToUInt16Array(nValue);
            }
            if (nType == typeof(System.SByte[]))
            {
                return ToSByteArray(nValue);
            }
            else
            {
                throw new SerializationException();
            }
        }

        /// <summary>
        /// Like the other scalar readers, this reads from index 0 and ignores any bytes past the
        /// value's size. BitConverter throws when the array is too short.
        /// </summary>
        public static bool ToBoolean(byte[] nValue)
        {
            return System.BitConverter.ToBoolean(nValue, 0);
        }

        /// <summary>
        /// A bool occupies one byte, so each input byte becomes one element, copied as stored.
        /// </summary>
        public static bool[] ToBooleanArray(byte[] nValues)
        {
            bool[] lConvertedValues = new bool[nValues.Length];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        /// <summary>
        /// Only the first byte is used; an empty array throws IndexOutOfRangeException.
        /// </summary>
        public static byte ToByte(byte[] nValue)
        {
            return nValue[0];
        }

        /// <summary>
        /// Returns the argument itself rather than a copy, so changes to the result show up in the
        /// caller's array.
        /// </summary>
        public static byte[] ToByteArray(byte[] nValues)
        {
            return nValues;
        }

        public static char ToChar(byte[] nValue)
        {
            return System.BitConverter.ToChar(nValue, 0);
        }

        /// <summary>
        /// The element count is the byte length divided by the element size, 2 for char. BlockCopy
        /// then copies every input byte, so the length must be a multiple of the size. For example,
        /// 5 bytes allocate 2 chars (4 bytes of room) and BlockCopy throws ArgumentException. The
        /// other array readers follow the same rule with their own sizes.
        /// </summary>
        public static char[] ToCharArray(byte[] nValues)
        {
            char[] lConvertedValues = new char[nValues.Length / 2];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        public static double ToDouble(byte[] nValue)
        {
            return System.BitConverter.ToDouble(nValue, 0);
        }

        public static double[] ToDoubleArray(byte[] nValues)
        {
            // Uses 8 bytes per double, so 16 input bytes give two elements.
            double[] lConvertedValues = new double[nValues.Length / 8];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        public static short ToInt16(byte[] nValue)
        {
            return System.BitConverter.ToInt16(nValue, 0);
        }

        public static short[] ToInt16Array(byte[] nValues)
        {
            short[] lConvertedValues = new short[nValues.Length / 2];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        public static int ToInt32(byte[] nValue)
        {
            return System.BitConverter.ToInt32(nValue, 0);
        }

        public static int[] ToInt32Array(byte[] nValues)
        {
            // Uses 4 bytes per int, so 12 bytes give an array of 3, the inverse of GetBytes on a
            // 3-element int array.
            int[] lConvertedValues = new int[nValues.Length / 4];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        public static long ToInt64(byte[] nValue)
        {
            return System.BitConverter.ToInt64(nValue, 0);
        }

        public static long[] ToInt64Array(byte[] nValues)
        {
            long[] lConvertedValues = new long[nValues.Length / 8];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        /// <summary>
        /// The cast reinterprets the stored byte in the default unchecked context, so 255 reads
        /// back as -1, matching GetBytes(sbyte).
        /// </summary>
        public static SByte ToSByte(byte[] nValue)
        {
            return (sbyte)nValue[0];
        }

        public static SByte[] ToSByteArray(byte[] nValues)
        {
            // sbyte is one byte wide, so input and output have the same length.
            sbyte[] lConvertedValues = new sbyte[nValues.Length];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        public static float ToSingle(byte[] nValue)
        {
            return System.BitConverter.ToSingle(nValue, 0);
        }

        public static float[] ToSingleArray(byte[] nValues)
        {
            // Uses 4 bytes per float, in the layout BitConverter.GetBytes(float) produces.
            float[] lConvertedValues = new float[nValues.Length / 4];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        public static ushort ToUInt16(byte[] nValue)
        {
            return System.BitConverter.ToUInt16(nValue, 0);
        }

        public static ushort[] ToUInt16Array(byte[] nValues)
        {
            // Uses 2 bytes per ushort; an odd byte count makes BlockCopy throw.
            ushort[] lConvertedValues = new ushort[nValues.Length / 2];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        public static uint ToUInt32(byte[] nValue)
        {
            return System.BitConverter.ToUInt32(nValue, 0);
        }

        public static uint[] ToUInt32Array(byte[] nValues)
        {
            uint[] lConvertedValues = new uint[nValues.Length / 4];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }

        public static ulong ToUInt64(byte[] nValue)
        {
            return System.BitConverter.ToUInt64(nValue, 0);
        }

        public static ulong[] ToUInt64Array(byte[] nValues)
        {
            // Uses 8 bytes per ulong, as for long and double.
            ulong[] lConvertedValues = new ulong[nValues.Length / 8];
            Buffer.BlockCopy(nValues, 0, lConvertedValues, 0, nValues.Length);
            return lConvertedValues;
        }
    }
}

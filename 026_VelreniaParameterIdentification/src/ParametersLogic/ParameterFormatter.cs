/*
 * Converts parameter values between text and .NET objects. SerializeObject chooses a format from
 * the runtime type. It separates array elements with '|' and rows with '/', and wraps non-array
 * text containing a quote, backslash or separator in backslash-escaped quotes so that
 * SplitOutsideQuotes can split arrays without breaking such values. DeserializeObject(string,
 * Type) chooses a parser from the target type and returns null for types it does not handle. The
 * ProgramParameterInfo overload uses that null as its cue to build a Dictionary from sequence
 * parameters. No state is kept besides constants.
 */
namespace Velrenia.ParameterIdentification.ParametersLogic
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Reflection;
    using System.Collections;
    /// <summary>
    /// This class implements a serializer for the program and store parameters
    /// </summary>
    public static class ParameterFormatter
    {
        #region Private Data Members
        /// <summary>
        /// Separates the elements of a one-dimensional array and the entries of a serialized
        /// dictionary.
        /// </summary>
        const char _arrayInnerSeparator = '|';
        /// <summary>
        /// Separates the rows of a two-level jagged array, e.g. int[][] {{1,2},{3}} is written as
        /// "1|2/3".
        /// </summary>
        const char _arrayOuterSeparator = '/';
        const byte _quote = (byte)'"';
        const byte _escape = 0x5C; //equal to \
        /// <summary>
        /// SerializeObject quotes any non-array, non-char text that contains one of these
        /// characters, and splitting relies on separators inside values being quoted.
        /// </summary>
        static char[] _specialChars = { (char)_escape, (char)_quote, _arrayInnerSeparator, _arrayOuterSeparator };
        #endregion Private Data Members

        #region Public Methods

        /// <summary>
        /// Deserializes the Store/Program parameter      
        /// </summary>
        /// <param name="parameterInfo"></param>
        /// <returns></returns>
        public static object DeserializeObject(ProgramParameterInfo parameterInfo, Type returnType)
        {
            //Try to deserialize as if the class where a programParameterInfo or StoreParameterInfo
            object result = DeserializeObject(parameterInfo.Value, returnType);

            // Null means the string overload has no parser for returnType, as for any
            // Dictionary<,>; only then is the sequence path tried.
            if (result == null)
            {
                var sequenceParameter = parameterInfo as SequenceProgramParameterInfo;
                // Throws unless the info carries sequence parameters and the target type is a
                // closed Dictionary<,>.
                if (sequenceParameter == null ||
                    (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Dictionary<,>)) == false)
                {
                    throw new SerializationException("Unable to deserialize into \"" + returnType.Name + "\"");
                }
                var keyType = returnType.GetGenericArguments()[0];
                var valueType = returnType.GetGenericArguments()[1];
                // Nested generic key or value types such as Dictionary<int, List<int>> are
                // refused.
                if (keyType.IsGenericType || valueType.IsGenericType)
                {
                    throw new SerializationException("Unable to deserialize into \"" + returnType.Name + "\"");
                }
                // The generic helper is closed over key and value types that are only known as
                // Type objects at run time; the lookup requires it to stay a non-public static
                // method.
                var deserializationMethodInstance = typeof(ParameterFormatter).GetMethod(nameof(DeserializeGenericDictionary), BindingFlags.NonPublic | BindingFlags.Static).
                    MakeGenericMethod(keyType, valueType);

                // Each sequence entry's int key and ParameterValue text become one dictionary
                // entry.
                result = deserializationMethodInstance.Invoke(null, new object[] { sequenceParameter.RawSequenceParameters });
             }
            
            return result;
        }

        /// <summary>
        /// Deserializes the raw string into an object of the desired type
        /// </summary>
        /// <param name="rawObject">Object read from the parameter file by the serializer</param>
        /// <param name="returnType">Type of the object to be returned</param>
        /// <returns>The deserialized object.</returns>
        public static object DeserializeObject(string rawObject, Type returnType)
        {
            // The checks run in this order because string, char and enums also implement
            // IConvertible; moving the IConvertible branch earlier would send them through ToType
            // instead of their own parsers. A type matching no branch leaves the result null.
            object result = null;            
            if (returnType == typeof(string))
            {
                result = DeserializeString(rawObject);
            }
            else if (returnType.IsArray)
            {
                result = DeserializeArray(rawObject, returnType);
            }
            else if (returnType == typeof(char))
            {
                result = DeserializeChar(rawObject);
            }
            else if (returnType.IsEnum)
            {
                result = DeserializeEnum(rawObject, returnType);
            }
            else if (typeof(IConvertible).IsAssignableFrom(returnType))
            {                
                result = DeserializeConvertibleType(rawObject, returnType);
            }

            return result;
        }
        
        private static object DeserializeString(string rawObject)
            {                             
              // Text without surrounding quotes is returned unchanged.
              return RemoveQuotes(rawObject);
            }

        private static object DeserializeArray(string rawObject, Type returnType)
            {
                
            object result;
            
            // Only jagged arrays are handled: T[] goes to DeserializeArray1D, T[][] goes to
            // DeserializeArray2D, and T[][][] or deeper is rejected.
            if (returnType.GetElementType().IsArray)
            {
                if (returnType.GetElementType().GetElementType().IsArray)
                {
                    throw new SerializationException("Unable to deserialize into arrays of more than 2 dimensions");
                }
                result = DeserializeArray2D(rawObject, returnType);
            }
            else
            {
                result = DeserializeArray1D(rawObject, returnType);
            }
            return result;
        }

        private static object DeserializeChar(string rawObject)
            {
                string raw = RemoveQuotes(rawObject);
                if (raw.Length == 0)
                {
                throw new SerializationException("Unable to deserialize an empty string as character");
                }
                // Only the first character is kept, so "\"ab\"" yields 'a'; an empty value or
                // "\"\"" throws above.
                return raw[0];
        }

        private static object DeserializeEnum(string rawObject, Type returnType)
        {
            // '|' is the array separator, so flag combinations written as "Red|Blue" become
            // "Red,Blue", the form Enum.Parse accepts for combined flags.
            if (rawObject.Contains('|'))
            {
                rawObject = rawObject.Replace('|', ',');
            }
            // Parsing ignores case and also accepts numeric text.
            object result = Enum.Parse(returnType, rawObject, true);

            // For an enum without [Flags], a value with no named member, e.g. "7" when only 0 to 3
            // are named, throws; flags enums accept any combination.
            if (!returnType.IsDefined(typeof(FlagsAttribute), false) && !Enum.IsDefined(returnType, result))
            {
                throw new SerializationException("Unable to deserialize value outside of the enum range");
            }

            return result;
        }

        private static object DeserializeConvertibleType(string rawObject, Type returnType)
        {
            string raw = RemoveQuotes(rawObject);
            // Uses the invariant culture, so "1.5" reads as 1.5 under any current culture; quotes
            // are stripped first because SerializeObject may have quoted the text.
            return ((IConvertible)raw).ToType(returnType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts the sequence parameters into a dictionary of the requested key and value types
        /// </summary>
        /// <param name="sequenceArray"></param>
        /// <returns></returns>
        [Obfuscation(Exclude = true)]
        static Dictionary<TKey, TValue> DeserializeGenericDictionary<TKey, TValue>(
            Dictionary<int, SequenceProgramParameterDetails> sequenceArray)
        {
            // Convert.ChangeType without a provider uses the current culture. Source keys are
            // unique ints, but converted keys can collide: with TKey bool, keys 1 and 2 both
            // become true and Add throws ArgumentException.
            var result = new Dictionary<TKey, TValue>();
            foreach (var item in sequenceArray)
            {
                var key = (TKey)Convert.ChangeType(item.Key, typeof(TKey));
                var value = (TValue)Convert.ChangeType(item.Value.ParameterValue, typeof(TValue));
                result.Add(key, value);
            }

            return result;
        }
        #endregion Public Methods

        #region Private Methods
        static Array DeserializeArray1D(string rawArray, Type returnType)
            {
                //Determine the size from the count of "|"
            Array result = Array.CreateInstance(returnType.GetElementType(), 0);

            // An empty string gives a zero-length array rather than one empty element.
            if (rawArray.Length > 0)
            {
                // Splitting ignores '|' inside quoted elements and keeps the quotes, which each
                // element's own DeserializeObject call removes; e.g. "\"a|b\"|c" read as string[]
                // gives {"a|b","c"}.
                List<string> splitArray = new List<string>(rawArray.SplitOutsideQuotes(_arrayInnerSeparator));
                result = Array.CreateInstance(returnType.GetElementType(), splitArray.Count);

                // Loop elements
                for (int i = 0; i < splitArray.Count; i++)
                {
                    // Each element is parsed by the element type, so elements follow the same
                    // rules as single values.
                    result.SetValue(
                        DeserializeObject(splitArray[i], returnType.GetElementType()),
                        i);
                }
            }

            return result;
        }


        static Array DeserializeArray2D(string rawArray, Type returnType)
            {
                //Same as Deserialize1D but instead spliting by '/'
                List<string> splittedArray = new List<string>(rawArray.SplitOutsideQuotes(_arrayOuterSeparator));
            // Each '/'-separated part becomes one row; "" yields a single empty row, because
            // splitting "" returns one empty piece.
            Array result = Array.CreateInstance(returnType.GetElementType(), splittedArray.Count);

            // Loop elements and deserialize the dimesion 
                for (int i = 0; i < splittedArray.Count; i++)
                {
                // The row type, e.g. int[], is passed, so DeserializeArray1D uses its element type
                // for the cells.
                result.SetValue(DeserializeArray1D(splittedArray[i], returnType.GetElementType()), i);
                }

            return result;
        }

        /// <summary>
        /// This method serializes objects
        /// </summary>
        /// <param name="serializableObject"></param>
        /// <returns></returns>
        public static string SerializeObject(object serializableObject)
        {
            string result;
            if (serializableObject == null)
            {
                // Null serializes to an empty string.
                result = "";
            }
            else
            {
                string s = serializableObject as string;
                if(s!=null)
                {
                    // Strings go out verbatim here; any needed quoting happens after the type
                    // switch.
                    result = s;
                }
                else if (serializableObject.GetType().IsArray)
                {
                    result = SerializeArray(serializableObject);
                }
                else if (serializableObject is char)
                {
                    var character = (char)serializableObject;
                    // A char is always quoted, so 'x' becomes "\"x\"", and it is excluded from the
                    // check below so it is not quoted twice.
                    result = new String(character, 1).ApplyQuotes();
                }
                else if (serializableObject is IConvertible)
                {
                    // Enums reach this branch too because they implement IConvertible; a flags
                    // value is written as "Red, Blue", which DeserializeEnum reads back. Numbers
                    // use the invariant culture, matching DeserializeConvertibleType.
                    result = ((IConvertible)serializableObject).ToString(CultureInfo.InvariantCulture);
                }
                else if (serializableObject is IDictionary)
                {
                    // Tested after IConvertible; a Dictionary is not IConvertible, so it arrives
                    // here.
                    result = SerializeDictionary((IDictionary) serializableObject);
                }
                else
                {
                    throw new SerializationException("Unable to serialize \""+ serializableObject.GetType().Name+"\"");
                }
            }
            // Arrays are excluded because their elements were already quoted one by one; a
            // dictionary's "1:a|2:b" contains '|' and so is written as "\"1:a|2:b\"".
            if (result.IndexOfAny(_specialChars) > -1 && !(serializableObject is Array) && !(serializableObject is char))
            {
                result = result.ApplyQuotes();
            }

            return result;
        }

        static string SerializeArray(object serializableObject)
        {
            string result;
            // Same depth rule as DeserializeArray: at most two levels of jagged nesting.
            if (serializableObject.GetType().GetElementType().IsArray)
            {
                if (serializableObject.GetType().GetElementType().GetElementType().IsArray)
                {
                    throw new SerializationException("Unable to serialize arrays of more than 2 dimensions");
                }
                result = SerializeArray2D((Array)serializableObject);
            }
            else
            {
                result = SerializeArray1D((Array)serializableObject);
            }
            return result;
        }

        static string SerializeArray1D(Array array1D)
        {
            StringBuilder sb = new StringBuilder();
            for(int i = 0; i< array1D.Length; i++)
            {
                if(i> 0)
                {
                    sb.Append(_arrayInnerSeparator);
                }
                // Each element is serialized and quoted on its own, so {"a","b|c"} becomes
                // a|"b|c".
                sb.Append(SerializeObject(array1D.GetValue(i)));
            }
            return sb.ToString();
        }
        static string SerializeArray2D(Array array2D)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < array2D.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(_arrayOuterSeparator);
                }
                // Cells containing '/' get quoted by SerializeObject, which keeps the row
                // separator unambiguous.
                sb.Append(SerializeArray1D((Array)array2D.GetValue(i)));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Writes key:value pairs joined with '|', using ToString on each key and value; a null key
        /// or value contributes empty text.
        /// </summary>
        static string SerializeDictionary(IDictionary dictionary)
        {
            var sb = new StringBuilder();
            int counter = 0;
            foreach (var key in dictionary.Keys)
            {
                // Post-increment puts a separator before every entry except the first.
                if(counter++>0)
                {
                    sb.Append(_arrayInnerSeparator);
                }
                sb.Append((key?.ToString())+ ":"+ dictionary[key]?.ToString());
            }
            return sb.ToString();
        }

        static string ApplyQuotes(this string data)
        {
            // Twice the input length covers the worst case, where every character needs a
            // backslash.
            var escapedData = new char[data.Length * 2];
            int escapedIndex = 0;
            for (int i = 0; i < data.Length; i++)
            {
                // Only quotes and backslashes are escaped, e.g. a"b becomes "a\"b"; separators
                // need no escape because they sit inside the quotes.
                if (data[i] == '"' || data[i] == '\\')
                {
                    escapedData[escapedIndex] = '\\';
                    escapedIndex++;
                }
                escapedData[escapedIndex] = data[i];
                escapedIndex++;
            }
            StringBuilder result = new StringBuilder();

            result.Append('"');
            result.Append((new string(escapedData)).Substring(0, escapedIndex));
            result.Append('"');
            return result.ToString();
        }
        static string RemoveQuotes(this string data)
        {
            // Text is unquoted only if it is at least two characters long and both starts and ends
            // with a quote; anything else is returned as is.
            if (data.Length > 1 && data[0] == '"' && data[data.Length - 1] == '"')
            {

                // Max size of resulting data
                char[] result = new char[data.Length - 2];

                int resultIndex = 0;

                for (int i = 1; i < data.Length - 1; i++)
                {
                    // Unescaping
                    if (data[i] == '\\' && i < data.Length - 1)
                    {
                        // Unescape if next char is quote or escape
                        if (data[i + 1] == '"' || data[i + 1] == '\\')
                        {
                            // A backslash before a quote or backslash is skipped and the next
                            // character copied literally; other backslashes are kept, so the
                            // quoted text "a\"b" comes back as a"b.
                            i = i + 1;                            
                        }
                    }

                    result[resultIndex] = data[i];
                    resultIndex++;
                }

                // resultIndex counts the characters actually written, which is fewer than the
                // buffer size when escapes were removed.
                data = (new string(result)).Substring(0, resultIndex);

            }
            return data;
        }

        /// <summary>
        /// Splits on the separator only outside quoted sections, keeping the quotes in the pieces;
        /// the result always has at least one piece, and a trailing separator gives a trailing
        /// empty piece.
        /// </summary>
        static string[] SplitOutsideQuotes(this string data, char splitter)
        {
            var result = new List<string>();
            char[] chars = data.ToCharArray();
            bool inQuote = false;
            int lastSplit = 0;
            for (int i = 0; i < chars.Length; i++)
            {
                if (inQuote == false)
                {
                    if (chars[i] == '"')
                    {
                        inQuote = true;
                        continue;
                    }
                    if (chars[i] == splitter)
                    {
                        result.Add((new string(chars)).Substring(lastSplit, i - lastSplit));
                        lastSplit = i + 1;
                    }
                }

                else
                {
                    if (chars[i] == '"')
                    {

                        // Inside quotes, a quote closes the section only when preceded by an even
                        // run of backslashes: in "x\"y" the inner quote follows one backslash and
                        // is content, while a quote after an escaped backslash closes.
                        var escapeCharacterCounter = 0;
                        for (var j = i - 1; j >= 0; j--)
                        {
                            if (chars[j] != _escape)
                            {
                                break;
                            }
                            escapeCharacterCounter++;
                        }

                        if (escapeCharacterCounter % 2 == 0)
                        {
                            inQuote = false;
                        }
                    }
                }
            }
            // The text after the last separator, or the whole text if none was found, is always
            // added.
            result.Add((new string(chars)).Substring(lastSplit, chars.Length - lastSplit));
            return result.ToArray();
        }


        #endregion Private Helper Methods
    }

}

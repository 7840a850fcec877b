#if NETCOREAPP
using System;
using System.Collections.Generic;
using System.Reflection;

namespace VELRENIA.General.Serialization.Text
{
    /// <summary>
    /// Class to pass values into a parameter structure.
    /// </summary>
    public static class Usher
    {
        #region Nested type: UsherException
        /// <summary>
        /// Exception thrown by the usher when parsing.
        /// </summary>
        public sealed class UsherException : Exception
        {
            /// <summary>
            /// Initializes and instance of the UsherException class.
            /// </summary>
            public UsherException(string parameterName, string parameterValue, Exception innerException)
                : base("Unable to apply value '" + parameterValue + "' to parameter '" + parameterName + "'", innerException)
            {
                this.ParameterName = parameterName;
                this.ParameterValue = parameterValue;
            }

            /// <summary>
            /// Gets the name of the parameter being parsed.
            /// </summary>
            public string ParameterName { get; private set; }

            /// <summary>
            /// Gets the value of the parameter being parsed.
            /// </summary>
            public string ParameterValue { get; private set; }
        }
        #endregion

        #region Nested type: SettingInfoState
        /// <summary>
        /// State codes for setting information.
        /// </summary>
        public enum SettingInfoState
        {
            /// <summary>
            /// Setting is valid.
            /// </summary>
            Set,
            /// <summary>
            /// Setting is obsolete.
            /// </summary>
            Obsolete,
            /// <summary>
            /// Setting is unspecified.
            /// </summary>
            Unspecified,
            /// <summary>
            /// Setting exists but is corrupt.
            /// </summary>
            Corrupt
        }
        #endregion

        /// <summary>
        /// Throw exceptions on bad parameters
        /// </summary>
        public static bool ThrowOnError { get; set; }

        private const  BindingFlags BINDING_FLAGS = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Gets a list of default values from the given type.
        /// </summary>
        public static Dictionary<string, string> GetDefaultValues<T>(Type parentType) where T : ConfigurableAttribute
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (SettingInfo memberInfo in GetSettingInfos(parentType, BINDING_FLAGS))
            {
                var attributes = memberInfo.GetCustomAttributes(typeof(T), false);
                for (int i = 0; i < attributes.Length; i++)
                {
                    ConfigurableAttribute attribute = (ConfigurableAttribute)attributes[i];
                    result[attribute.Name] = attribute.DefaultValue;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Parses arguments into parameters.
        /// </summary>
        public static Dictionary<string, SettingInfoState> SetValues<T>(object parentObject, IDictionary<string, string> values) where T : ConfigurableAttribute
        {
            return SetValues<T>(parentObject.GetType(), parentObject, values);
        }

        /// <summary>
        /// Parses arguments into parameters.
        /// </summary>
        public static Dictionary<string, SettingInfoState> SetValues<T>(Type parentType, IDictionary<string, string> values) where T : ConfigurableAttribute
        {
            return SetValues<T>(parentType, null, values);
        }

        private static Dictionary<string, SettingInfoState> SetValues<T>(Type parentType, object parentObject, IDictionary<string, string> values) where T : ConfigurableAttribute
        {
            Dictionary<string, SettingInfoState> remainingFields = new Dictionary<string, SettingInfoState>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, SettingInfo> memberMappings = new Dictionary<string, SettingInfo>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (SettingInfo memberInfo in GetSettingInfos(parentType, BINDING_FLAGS))
            {
                var attributes = memberInfo.GetCustomAttributes(typeof(T), false);
                for (int i = 0; i < attributes.Length; i++)
                {
                    ConfigurableAttribute attribute = (ConfigurableAttribute)attributes[i];
                    memberMappings[attribute.Name] = memberInfo;
                    parameters[attribute.Name] = attribute.DefaultValue;
                    break;
                }
            }

            FlattenIndexedSettings(values, memberMappings);

            // Set values from parameters
            foreach (KeyValuePair<string, string> item in values)
            {
                List<string> subFields = new List<string>(item.Key.Split('.'));

                if (memberMappings.ContainsKey(subFields[0]))
                {
                    object subObject = parentObject;
                    SettingInfo subMemberInfo = memberMappings[subFields[0]];
                    parameters.Remove(subFields[0]);
                    subFields.RemoveAt(0);
                    bool failedAssignment = false;
                    while (subFields.Count > 0)
                    {
                        subObject = subMemberInfo.GetValue(subObject);
                        if (subObject == null)
                        {
                            failedAssignment = true;
                            break;
                        }
                        subMemberInfo = GetSettingInfo(subObject.GetType(), subFields[0], BINDING_FLAGS | BindingFlags.IgnoreCase);
                        if (subMemberInfo == null)
                        {
                            failedAssignment = true;
                            break;
                        }
                        subFields.RemoveAt(0);
                    }

                    if (failedAssignment == false)
                    {
                        try
                        {
                            subMemberInfo.SetValue(subObject, TextFormatter.Deserialize(item.Value, subMemberInfo.SettingType));
                            remainingFields[item.Key] = SettingInfoState.Set;
                        }
                        catch (Exception ex)
                        {
                            remainingFields[item.Key] = SettingInfoState.Corrupt;
                            if (ThrowOnError)
                                throw new UsherException(item.Key, item.Value, ex);
                        }
                    }
                }
                if (parentObject == null && !remainingFields.ContainsKey(item.Key))
                    remainingFields[item.Key] = SettingInfoState.Obsolete;
            }

            // Set values from attributes
            foreach (KeyValuePair<string, string> item in parameters)
            {
                if (item.Value != null)
                {
                    try
                    {
                        memberMappings[item.Key].SetValue(parentObject, TextFormatter.Deserialize(item.Value, memberMappings[item.Key].SettingType));
                        remainingFields[item.Key] = SettingInfoState.Unspecified;
                    }
                    catch (Exception ex)
                    {
                        remainingFields[item.Key] = SettingInfoState.Corrupt;
                        if (ThrowOnError)
                            throw new UsherException(item.Key, item.Value, ex);
                    }
                }
            }
            return remainingFields;
        }

        public static void ApplySelfReferences(IDictionary<string, string> settings)
        {
            List<KeyValuePair<string, string>> settingList = new List<KeyValuePair<string, string>>(settings);
            Dictionary<string, string> done = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            while (settingList.Count > 0)
            {
                int doneCount = 0;
                for (int i = settingList.Count - 1; i >= 0; i--)
                {
                    KeyValuePair<string, string> setting = settingList[i];
                    int idx1 = setting.Value.IndexOf('%');
                    int idx2 = setting.Value.IndexOf('%', idx1 + 1);
                    if (idx1 < 0 || idx2 < 0)
                    {
                        settingList.RemoveAt(i);
                        done.Add(setting.Key, setting.Value);
                        doneCount++;
                        continue;
                    }
                    string otherKey = setting.Value.Substring(idx1 + 1, idx2 - idx1 - 1);
                    string otherValue;
                    if (done.TryGetValue(otherKey, out otherValue))
                    {
                        string value = setting.Value.Replace("%" + otherKey + "%", otherValue);
                        settings[setting.Key] = value;
                        settingList[i] = new KeyValuePair<string, string>(setting.Key, value);
                        doneCount++;
                        continue;
                    }
                }
                if (doneCount == 0)
                    break;
            }
        }

        private static char[] NUMERIC_CHARACTERS = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        private static void FlattenIndexedSettings(IDictionary<string, string> settings, Dictionary<string, SettingInfo> dataOriginMapping)
        {
            foreach (var indexedSetting in GetIndexedSettings(settings, dataOriginMapping))
            {
                List<int> keys = new List<int>(indexedSetting.Value.Keys);
                keys.Sort();
                if (dataOriginMapping.ContainsKey(indexedSetting.Key))
                {
                    var item = dataOriginMapping[indexedSetting.Key];
                    if (item.SettingType.IsGenericType && item.SettingType.GetGenericTypeDefinition().Equals(typeof(Dictionary<,>)))
                    {
                        Dictionary<object, object> dictionary = new Dictionary<object, object>();

                        for (int i = 0; i < keys.Count; i++)
                        {
                            dictionary.Add(keys[i], indexedSetting.Value[keys[i]]);
                        }
                        settings[indexedSetting.Key] = TextFormatter.Serialize(dictionary);
                        continue;
                    }
                }
                string[] values = new string[keys.Count];
                for (int i = 0; i < keys.Count; i++)
                {
                    values[i] = indexedSetting.Value[keys[i]];
                }
                settings[indexedSetting.Key] = TextFormatter.Serialize(values);
            }
        }

        private static Dictionary<string, Dictionary<int, string>> GetIndexedSettings(IDictionary<string, string> settings, Dictionary<string, SettingInfo> dataOriginMapping)
        {
            Dictionary<string, Dictionary<int, string>> indexedSettings = new Dictionary<string, Dictionary<int, string>>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, string> setting in settings)
            {
                string key = setting.Key;
                if (char.IsNumber(key[key.Length - 1]))
                {
                    for (int i = key.Length - 2; i >= 0; i--)
                    {
                        if (!char.IsNumber(key[i]))
                        {
                            try
                            {
                                string nonIndexedKey = key.Substring(0, i + 1);
                                int index = int.Parse(key.Substring(i + 1));
                                Dictionary<int, string> values;
                                if (!indexedSettings.TryGetValue(nonIndexedKey, out values))
                                {
                                    values = new Dictionary<int, string>();
                                    indexedSettings.Add(nonIndexedKey, values);
                                }
                                values[index] = setting.Value;
                                break;
                            }
                            catch
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return indexedSettings;
        }

        #region Setting Info abstraction
        /// <summary>
        /// Represents a MemberInfo that supports get/setting an value in an object.
        /// </summary>
        private abstract class SettingInfo : MemberInfo
        {
            private MemberInfo memberInfo;

            protected SettingInfo(MemberInfo memberInfo)
            {
                this.memberInfo = memberInfo;
            }

            /// <summary>
            /// When overriden in a derived class, sets the value for the member.
            /// </summary>
            public abstract void SetValue(object obj, object value);

            /// <summary>
            /// When overriden in a derived class, gets the value for the member.
            /// </summary>
            public abstract object GetValue(object obj);

            /// <summary>
            /// When overriden in a derived class, gets the type used for serialization of the setting info.
            /// </summary>
            public abstract Type SettingType { get; }

            public override Type DeclaringType
            {
                get { return this.memberInfo.DeclaringType; }
            }

            public override object[] GetCustomAttributes(Type attributeType, bool inherit)
            {
                return this.memberInfo.GetCustomAttributes(attributeType, inherit);
            }

            public override object[] GetCustomAttributes(bool inherit)
            {
                return this.memberInfo.GetCustomAttributes(inherit);
            }

            public override bool IsDefined(Type attributeType, bool inherit)
            {
                return this.memberInfo.IsDefined(attributeType, inherit);
            }

            public override MemberTypes MemberType
            {
                get { return this.memberInfo.MemberType; }
            }

            public override string Name
            {
                get { return this.memberInfo.Name; }
            }

            public override Type ReflectedType
            {
                get { return this.memberInfo.ReflectedType; }
            }
        }

        /// <summary>
        /// Represents a MemberInfo that supports get/setting an value in an object.
        /// </summary>
        private abstract class SettingInfo<MemberInfoType> : SettingInfo where MemberInfoType : MemberInfo
        {
            protected SettingInfo(MemberInfoType memberInfo)
                : base(memberInfo)
            {
                MemberInfo = memberInfo;
            }

            protected MemberInfoType MemberInfo { get; private set; }
        }

        /// <summary>
        /// Represents a field that supports get/setting an value in an object.
        /// </summary>
        private class FieldSettingInfo : SettingInfo<FieldInfo>
        {
            public FieldSettingInfo(FieldInfo fieldInfo) : base(fieldInfo) { }

            public override void SetValue(object obj, object value)
            {
                this.MemberInfo.SetValue(obj, value);
            }
            public override object GetValue(object obj)
            {
                return this.MemberInfo.GetValue(obj);
            }

            public override Type SettingType
            {
                get { return this.MemberInfo.FieldType; }
            }
        }

        /// <summary>
        /// Represents a property that supports get/setting an value in an object.
        /// </summary>
        private class PropertySettingInfo : SettingInfo<PropertyInfo>
        {
            public PropertySettingInfo(PropertyInfo propertyInfo) : base(propertyInfo) { }

            public override void SetValue(object obj, object value)
            {
                this.MemberInfo.SetValue(obj, value, null);
            }
            public override object GetValue(object obj)
            {
                return this.MemberInfo.GetValue(obj, null);
            }

            public override Type SettingType
            {
                get { return this.MemberInfo.PropertyType; }
            }
        }
        #endregion

        #region Class/Member retrieval helper methods
        private static IEnumerable<SettingInfo> GetSettingInfos(Type type, BindingFlags flags)
        {
            foreach (FieldInfo field in type.GetFields(flags))
                yield return new FieldSettingInfo(field);
            foreach (PropertyInfo property in type.GetProperties(flags))
                yield return new PropertySettingInfo(property);
        }

        private static SettingInfo GetSettingInfo(Type type, string name, BindingFlags flags)
        {
            FieldInfo field = type.GetField(name, flags);
            if (field != null)
                return new FieldSettingInfo(field);
            PropertyInfo property = type.GetProperty(name, flags);
            if (property != null)
                return new PropertySettingInfo(property);
            return null;
        }
        #endregion
    }
}
#endif

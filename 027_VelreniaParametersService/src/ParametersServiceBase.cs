/*
 * Fills a new object of type T with parameters fetched from the business server. It creates T with
 * its parameterless constructor and collects every object reachable through its public non-simple
 * properties. It fetches a name-to-value map through the virtual methods that the caching subclass
 * overrides. Names bound to attributed members that end in a digit are renamed with a suffix
 * around ParametersProcessing.Process and then renamed back. Values are then deserialized into
 * attributed properties and fields, and an AppParameters property is set from the "app_" keys. The
 * ParametersServiceSettings overloads log exceptions and return the object as it stands; the
 * polling overloads let exceptions through.
 */
using Velrenia.Logging;
using Velrenia.ParameterIdentification;
using Velrenia.ParameterIdentification.ParametersLogic;
using Velrenia.ParametersService.RestClientService;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Velrenia.ParametersService
{
    /// <summary>
    /// Represents the base for the client side API for parameters service.
    /// </summary>
    /// <seealso cref="Velrenia.ParametersService.IParametersService" />
    internal abstract class ParametersServiceBase : IParametersService
    {
        private readonly ILogWriter _logWriter;
        private readonly IBusinessServerRestClient _businessServerRestClient;
        /// <summary>
        /// Keys starting with this prefix, in any case, are copied into AppParameters with the
        /// prefix removed, e.g. "app_Timeout" becomes "Timeout".
        /// </summary>
        private const string _appParameterPrefix = "app_";
        /// <summary>
        /// Appended so that a name such as "Lane2" becomes "Lane2_notSequence" and no longer ends
        /// in a digit while Process runs.
        /// </summary>
        private const string _notSequenceParamSuffix = "_notSequence";


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ParametersServiceBase"/> class.
        /// </summary>
        /// <param name="logWriter">Log writer.</param>
        /// <param name="businessServerRestClient">The business server rest client.</param>
        /// <exception cref="System.ArgumentNullException">
        /// logWriter or
        /// businessServerRestClient</exception>
        protected ParametersServiceBase(ILogWriter logWriter, IBusinessServerRestClient businessServerRestClient)
        {
            _logWriter = logWriter ?? throw new ArgumentNullException(nameof(logWriter));
            _businessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException(nameof(businessServerRestClient));
        }

        #endregion Constructor
        #region Public Methods

        /// <inheritdoc/>
        public T ResolveParameters<T>(ParametersServiceSettings parametersServiceSettings)
        {
            // T needs a public parameterless constructor; this call is outside the try, so its
            // exception reaches the caller.
            object myScanParameters = Activator.CreateInstance(typeof(T));
            try
            {
                // Resolution fills the same instance in place, so after a caught exception the
                // returned object may already hold some values.
                myScanParameters = Resolve<T>(parametersServiceSettings, myScanParameters);
            }
            catch (RestClientServiceException restClientServiceException)
            {
                _logWriter.Write($"RestClientServiceException:{GetType().Name}.GetProgramStoreParameters exception: {restClientServiceException.Message}", LogLevel.Error);
            }
            catch (Exception ex)
            {
                _logWriter.Write($"{GetType().Name}.GetProgramStoreParameters exception: {ex.Message}", LogLevel.Error);
            }

            return (T)myScanParameters;
        }

        /// <inheritdoc/>
        public async Task<T> ResolveParametersAsync<T>(ParametersServiceSettings parametersServiceSettings)
        {
            object myScanParameters = Activator.CreateInstance(typeof(T));
            try
            {
                myScanParameters = await ResolveAsync<T>(parametersServiceSettings, myScanParameters).ConfigureAwait(false);
            }
            catch (RestClientServiceException restClientServiceException)
            {
                _logWriter.Write($"RestClientServiceException:{GetType().Name}.GetProgramStoreParameters exception: {restClientServiceException.Message}", LogLevel.Error);
            }
            catch (Exception ex)
            {
                _logWriter.Write($"{GetType().Name}.GetProgramStoreParameters exception: {ex.Message}", LogLevel.Error);
            }

            return (T)myScanParameters;
        }

        /// <inheritdoc/>
        public T ResolveParameters<T>(ParametersServicePollingSettings parametersServicePollingSettings)
        {
            object myScanParameters = Activator.CreateInstance(typeof(T));
            // No try/catch here: the RestClientServiceException thrown when polling runs out
            // reaches the caller.
            return Resolve<T>(parametersServicePollingSettings, myScanParameters);
        }

        private T Resolve<T>(IParametersServiceSettings parametersServiceSettings, object myScanParameters)
        {
            // Virtual; in CachedParametersService this may return a cached dictionary instead of
            // calling the server.
            var programStoreParameters = GetProgramStoreParameters(parametersServiceSettings);

            return ProcessParameters<T>(programStoreParameters, myScanParameters);
        }

        /// <inheritdoc/>
        public async Task<T> ResolveParametersAsync<T>(ParametersServicePollingSettings parametersServicePollingSettings)
        {
            object myScanParameters = Activator.CreateInstance(typeof(T));
            return await ResolveAsync<T>(parametersServicePollingSettings, myScanParameters).ConfigureAwait(false);
        }
        #endregion Public Methods


        private T ProcessParameters<T>(IDictionary<string, ProgramParameterInfo> programStoreParameters, object myScanParameters)
        {
            // Works on a case-insensitive copy, so attribute names match keys in any case and the
            // renames below leave the fetched, possibly cached, dictionary unchanged. If two
            // fetched keys differ only by case, the copy throws ArgumentException.
            var caseInsensitiveParametersDictionary = new Dictionary<string, ProgramParameterInfo>(programStoreParameters, StringComparer.OrdinalIgnoreCase);

            // The roots and nested objects come back in post-order, so the root object is last.
            object[] objectProperties = GetObjectProperties(myScanParameters);

            IEnumerable<string> nonSequenceParams = GetExpectedNonSequenceParametersThatEndWithDigits(objectProperties);

            // Must run before Process and be undone right after it; Process sees only names that
            // no longer end in a digit.
            AddSuffixToParametersThatEndWithDigitsThatAreNotSequence(caseInsensitiveParametersDictionary, nonSequenceParams);

            ParametersProcessing.Process(caseInsensitiveParametersDictionary, ";");

            RemoveSuffixToParametersThatEndWithDigitsThatAreNotSequence(caseInsensitiveParametersDictionary, nonSequenceParams);

            // Runs after the names are restored, so lookups use the original attribute names.
            LoadParameterValues(myScanParameters, caseInsensitiveParametersDictionary, objectProperties);

            return (T)myScanParameters;
        }

        private async Task<T> ResolveAsync<T>(IParametersServiceSettings parametersServiceSettings, object myScanParameters)
        {
            var programStoreParameters = await GetProgramStoreParametersAsync(parametersServiceSettings)
                .ConfigureAwait(false);

            return ProcessParameters<T>(programStoreParameters, myScanParameters);
        }

        private object[] GetObjectProperties(object receivedParameters)
        {
            var properties = new List<object>();
            SetProperties(receivedParameters, properties);
            return properties.ToArray();
        }

        /// <summary>
        /// For example, "Port1" present becomes "Port1_notSequence" with the same info, and names
        /// absent from the map are skipped. A name listed twice is renamed once; the second pass no
        /// longer finds it.
        /// </summary>
        private void AddSuffixToParametersThatEndWithDigitsThatAreNotSequence(Dictionary<string, ProgramParameterInfo> caseInsensitiveParametersDictionary, IEnumerable<string> nonSequenceParamas)
        {
            foreach (var param in nonSequenceParamas)
            {
                if (caseInsensitiveParametersDictionary.ContainsKey(param))
                {
                    var prop = caseInsensitiveParametersDictionary[param];
                    caseInsensitiveParametersDictionary.Remove(param);

                    var newParam = param + _notSequenceParamSuffix;
                    caseInsensitiveParametersDictionary[newParam] = prop;
                }
            }
        }

        /// <summary>
        /// Reverses the rename; a suffixed key that Process no longer has is skipped, so that
        /// parameter stays missing.
        /// </summary>
        private void RemoveSuffixToParametersThatEndWithDigitsThatAreNotSequence(Dictionary<string, ProgramParameterInfo> caseInsensitiveParametersDictionary, IEnumerable<string> nonSequenceParams)
        {
            foreach (var param in nonSequenceParams)
            {
                var prefixedParam = param + _notSequenceParamSuffix;

                if (caseInsensitiveParametersDictionary.ContainsKey(prefixedParam))
                {
                    var value = caseInsensitiveParametersDictionary[prefixedParam];
                    caseInsensitiveParametersDictionary.Remove(prefixedParam);

                    caseInsensitiveParametersDictionary[param] = value;
                }
            }
        }

        /// <summary>
        /// The result may hold duplicates when several objects or attributes give the same name;
        /// the rename passes cope by skipping keys they cannot find.
        /// </summary>
        private IEnumerable<string> GetExpectedNonSequenceParametersThatEndWithDigits(object[] objectsProperties)
        {
            var parameters = new List<string>();
            foreach (var objectProperties in objectsProperties)
            {
                // Both calls scan every public member of the type and differ only in the attribute
                // type they look for.
                var paramsThatEndWithDigitsFromPropertyMembers = GetParamsThatEndWithDigitsFromMembers<ProgramParameterAttribute>(objectProperties.GetType());

                if (paramsThatEndWithDigitsFromPropertyMembers.Any())
                {
                    parameters.AddRange(paramsThatEndWithDigitsFromPropertyMembers);
                }

                var paramsThatEndWithDigitsFromFieldMembers = GetParamsThatEndWithDigitsFromMembers<ProgramStoreParameterAttribute>(objectProperties.GetType());

                if (paramsThatEndWithDigitsFromFieldMembers.Any())
                {
                    parameters.AddRange(paramsThatEndWithDigitsFromFieldMembers);
                }
            }
            return parameters;
        }

        /// <summary>
        /// Gets the name of members from the specified type, that have name that ends with a digit.
        /// </summary>
        /// <typeparam name="T">Type of the attrbiute of the members.</typeparam>
        /// <param name="type">Type of the object.</param>
        /// <returns>IEnumerable of string.</returns>
        public static IEnumerable<string> GetParamsThatEndWithDigitsFromMembers<T>(Type type) where T : ParameterAttribute
        {
            var paramsThatEndWithDigitsFromMembers = new List<string>();
            // Every public member is checked, and inherited attribute instances count too.
            foreach (var member in type.GetMembers())
            {
                foreach (var attribute in member.GetCustomAttributes(typeof(T), true))
                {
                    // Reads the name through ConfigurableAttribute. "Lane2" is added, but "Lane"
                    // and empty or null names are not.
                    var attributeName = ((ConfigurableAttribute)(T)attribute).Name;

                    if (!string.IsNullOrEmpty(attributeName) && char.IsDigit(attributeName[attributeName.Length - 1]))
                    {
                        paramsThatEndWithDigitsFromMembers.Add(attributeName);
                    }
                }
            }

            return paramsThatEndWithDigitsFromMembers;
        }

        private void LoadParameterValues<T>(T receivedParameters, Dictionary<string, ProgramParameterInfo> busParameters, object[] objectsProperties)
        {
            foreach (var objectProperties in objectsProperties)
            {
                // The keys of the returned map are the names that are looked up in busParameters.
                var objectMembers = objectProperties.GetType().GetAttributeMembers<ProgramParameterAttribute>();
                ApplyParameters(objectMembers, busParameters, objectProperties);

                objectMembers = objectProperties.GetType().GetAttributeMembers<ProgramStoreParameterAttribute>();
                ApplyParameters(objectMembers, busParameters, objectProperties);
            }

            // LogAvailableParameters is passed as the callback, so these messages are written at
            // Debug level.
            ParametersProcessing.LogParameters(LogAvailableParameters, busParameters, objectsProperties);

            // Runs on the processed map, so it holds whatever Process produced. Stripping one
            // fixed prefix from keys that are already unique regardless of case keeps them unique,
            // so ToDictionary gets no duplicates.
            var appParameters = new AppParameters(busParameters
                .Where(kv => kv.Key.StartsWith(_appParameterPrefix, StringComparison.OrdinalIgnoreCase))
                .Select(kv => new KeyValuePair<string, string>(kv.Key.Substring(_appParameterPrefix.Length), kv.Value.Value))
                .ToDictionary(kv => kv.Key, kv => kv.Value));

            // Only the root object is checked, for a public writable instance property named
            // "AppParameters"; if there is none, this step is skipped.
            var appParamProperty = receivedParameters.GetType().GetProperty(typeof(AppParameters).Name, BindingFlags.Instance | BindingFlags.Public);
            if (appParamProperty != null && appParamProperty.CanWrite)
            {
                appParamProperty.SetValue(receivedParameters, appParameters, null);
            }
        }

        /// <summary>
        /// Each member has its own try/catch, so one value that fails to parse is logged and the
        /// others are still applied. Members with no matching key keep their constructor values.
        /// </summary>
        private void ApplyParameters(IDictionary<string, MemberInfo> objectMembers, IDictionary<string, ProgramParameterInfo> busParameters, object objectProperties)
        {
            foreach (var objectMember in objectMembers)
            {
                try
                {
                    if (!busParameters.ContainsKey(objectMember.Key))
                    {
                        continue;
                    }

                    // A property is used first, then a field; any other member kind leaves this
                    // null, and the exception that follows is caught and logged below.
                    MemberInfo memberInfo = objectMember.Value as PropertyInfo;

                    if (memberInfo == null)
                        memberInfo = objectMember.Value as FieldInfo;

                    // Converts the parameter info to the member's declared type before assigning
                    // it.
                    var parsedValue = ParameterFormatter
                        .DeserializeObject(busParameters[objectMember.Key], memberInfo.GetMemberDataType());

                    memberInfo.SetMemberValue(parsedValue, objectProperties);
                }
                catch (Exception e)
                {
                    _logWriter.Write($"{GetType().Name}.LoadParameterValues exception: {e.Message}", LogLevel.Error);
                }
            }
        }

        private void LogAvailableParameters(string message)
        {
            _logWriter.Write(message, LogLevel.Debug);
        }

        private void SetProperties(object obj, List<object> properties)
        {
            SetProperties(obj, properties, new List<object>());
        }

        /// <summary>
        /// Walks depth-first and adds each object after its children. path holds the current chain:
        /// an object is not entered again while it is above itself, and value types are compared by
        /// type because boxed copies are never the same reference. An object reached by two
        /// separate routes is collected twice, and its values are then applied twice.
        /// </summary>
        private void SetProperties(object obj, List<object> properties, List<object> path)
        {
            path.Add(obj);
            foreach (PropertyInfo prop in obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!IsSimpleType(prop.PropertyType))
                {
                    // Reads the property through its getter, so a null value or a simple-typed
                    // property stops the descent.
                    object innerObj = prop.GetValue(obj);
                    if (innerObj != null && !path.Any(p => ReferenceEquals(p, innerObj) || (innerObj.GetType().IsValueType && p.GetType() == innerObj.GetType())))
                    {
                        SetProperties(innerObj, properties, path);
                    }
                }
            }
            // Pops this object so that sibling branches may visit it again.
            path.RemoveAt(path.Count - 1);
            properties.Add(obj);
        }

        private bool IsSimpleType(Type type)
        {
            // For example, int? is unwrapped to int, which counts as simple.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return IsSimpleType(type.GetGenericArguments()[0]);
            }

            // Only primitives, enums, string and decimal count as simple, so types such as
            // DateTime or Guid are descended into.
            return type.IsPrimitive
                   || type.IsEnum
                   || type == typeof(string)
                   || type == typeof(decimal);
        }

        /*-----------Client Side API related-------------*/
        internal virtual IDictionary<string, ProgramParameterInfo> GetProgramStoreParameters(IParametersServiceSettings parametersServiceSettings)
        {
            // Wraps each returned string as a ProgramParameterInfo Value; the keys come from a
            // dictionary, so Add sees no duplicates.
            var programStoreParametersResult = new Dictionary<string, ProgramParameterInfo>();
            foreach (var programParameterValuePair in _businessServerRestClient.GetProgramStoreParameters(parametersServiceSettings))
            {
                programStoreParametersResult.Add(programParameterValuePair.Key, new ProgramParameterInfo()
                {
                    Value = programParameterValuePair.Value
                });
            }
            return programStoreParametersResult;
        }

        internal virtual async Task<IDictionary<string, ProgramParameterInfo>> GetProgramStoreParametersAsync(IParametersServiceSettings parametersServiceSettings)
        {
            var parametersDictionary = new Dictionary<string, ProgramParameterInfo>();

            // The REST client chooses a single call or polling from the settings' runtime type.
            var programParameterDictionery = await _businessServerRestClient
                .GetProgramStoreParametersAsync(parametersServiceSettings)
                .ConfigureAwait(false);

            foreach (var programParameterValuePair in programParameterDictionery)
            {
                parametersDictionary.Add(programParameterValuePair.Key, new ProgramParameterInfo()
                {
                    Value = programParameterValuePair.Value
                });
            }

            return parametersDictionary;
        }
    }
}

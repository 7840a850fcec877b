/*
 * Puts an in-memory cache in front of the base class's parameter fetch. Both overrides build the
 * same string key from the plugin URI, program name and store id. On a hit they return the cached
 * dictionary and log at Debug. On a miss they call the base REST fetch and store its result.
 * Because the key format is shared, a set fetched by the synchronous path is served to the
 * asynchronous one and the reverse. ParametersServiceBase reaches these overrides through its
 * virtual fetch methods while resolving parameters.
 */
using Velrenia.Caching;
using Velrenia.Caching.Memory;
using Velrenia.Logging;
using Velrenia.ParameterIdentification.ParametersLogic;
using Velrenia.ParametersService.RestClientService;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velrenia.ParametersService
{
    /// <summary>
    /// Represents the client side API for parameters service with caching.
    /// </summary>
    /// <seealso cref="Velrenia.ParametersService.IParametersService" />
    /// <seealso cref="Velrenia.ParametersService.ParametersServiceBase" />
    /// <inheritdoc />
    internal class CachedParametersService : ParametersServiceBase
    {
        private readonly ILogWriter _logWriter;
        /// <summary>
        /// Maps the key built from program name and store id to the fetched parameter set; this
        /// class only looks entries up and sets them on a miss, and never removes them.
        /// </summary>
        private readonly ICache<string, IDictionary<string, ProgramParameterInfo>> _cache;
        private readonly IBusinessServerRestClient _businessServerRestClient;


        /// <summary>
        /// Initializes a new instance of the <see cref="CachedParametersService"/> class.
        /// </summary>
        /// <param name="logWriter">Type of the ILogWriter.</param>
        /// <param name="businessServerRestClient">The business server rest client.</param>
        /// <inheritdoc />
        public CachedParametersService(ILogWriter logWriter, IBusinessServerRestClient businessServerRestClient)
            : base(logWriter, businessServerRestClient)
        {
            _logWriter = logWriter ?? throw new ArgumentNullException(nameof(logWriter));
            _businessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException(nameof(businessServerRestClient));

            var cacheSettings = new CacheSettings(null, null, null);
            // Both overrides look up this one cache, so their key strings must be built the same
            // way for entries to be shared.
            _cache = MemoryCacheFactory<string, IDictionary<string, ProgramParameterInfo>>.Instance.CreateStatic(cacheSettings);
        }

        internal override IDictionary<string, ProgramParameterInfo> GetProgramStoreParameters(IParametersServiceSettings parametersServiceSettings)
        {
            // The key is a lookup string, not a request: ProgramName "Scan" and StoreId "12" give
            // the plugin URI plus "/GetParametersByProgramNameAndStoreNumber?Scan&12", and a null
            // StoreId gives "...?Scan&". Different stores of one program get separate entries.
            var getProgramStoreParametersUri = _businessServerRestClient.ParametersPluginUri.AbsoluteUri + "/GetParametersByProgramNameAndStoreNumber?" + parametersServiceSettings.ProgramName + "&" + parametersServiceSettings.StoreId;

            if (!_cache.TryGetValue(getProgramStoreParametersUri, out var programStoreParameters))
            {
                // On a miss the base fetch makes the REST call, polling if polling settings were
                // passed; an exception leaves before Set, so failures are not stored.
                programStoreParameters = base.GetProgramStoreParameters(parametersServiceSettings);

                _cache.Set(getProgramStoreParametersUri, programStoreParameters);
            }
            else
            {
                _logWriter.Write("Parameters are retrieved from cache", LogLevel.Debug);
            }

            // Each hit returns the same dictionary instance; ProcessParameters copies it before it
            // renames any keys.
            return programStoreParameters;
        }

        internal override async Task<IDictionary<string, ProgramParameterInfo>> GetProgramStoreParametersAsync(IParametersServiceSettings parametersServiceSettings)
        {
            var getProgramStoreParametersUri = _businessServerRestClient.ParametersPluginUri.AbsoluteUri + "/GetParametersByProgramNameAndStoreNumber?" + parametersServiceSettings.ProgramName + "&" + parametersServiceSettings.StoreId;

            // Two concurrent misses for one key both run the fetch and both call Set.
            if (!_cache.TryGetValue(getProgramStoreParametersUri, out var programStoreParameters))
            {
                programStoreParameters = await base
                    .GetProgramStoreParametersAsync(parametersServiceSettings)
                    .ConfigureAwait(false);

                _cache.Set(getProgramStoreParametersUri, programStoreParameters);
            }
            else
            {
                _logWriter.Write("Parameters are retrieved from cache", LogLevel.Debug);
            }

            return programStoreParameters;
        }
    }
}

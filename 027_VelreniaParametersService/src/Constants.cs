using Velrenia.Caching.Memory;
using Velrenia.Logging;
using Velrenia.ParametersService.RestClientService;
using Velrenia.Rest;

namespace Velrenia.ParametersService
{
    internal static class Constants
    {
        /// <summary>
        /// Used to split a sequenced parameter into a string array: to build a string with all store Ids into one parameter
        /// </summary>
        internal const string SequencedParameterSeparator = ";";
    
        internal const string BusinessServerGetProgramStoreParametersProgramName = "programName";
        internal const string BusinessServerStoreNumber = "storeNumber";
        internal const string BusinessServerGetParametersByProgramNameAndStoreNumberMethodUri = "GetParametersByProgramNameAndStoreNumber";

        internal const string GetProgramStoreParameters = "Could not get the initialization parameters!";
    }
}

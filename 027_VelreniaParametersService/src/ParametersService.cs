/*
 * Concrete parameters service whose behavior comes entirely from ParametersServiceBase; this class
 * adds only constructor wiring.
 */
using Velrenia.Logging;
using Velrenia.ParametersService.RestClientService;

namespace Velrenia.ParametersService
{
    /// <summary>
    /// Internal, so only code in this assembly can construct it directly.
    /// </summary>
    internal class ParametersService : ParametersServiceBase
    {
        #region Constructors

        public ParametersService(ILogWriter logWriter, IBusinessServerRestClient businessServerRestClient)
            :base(logWriter, businessServerRestClient)
        {
        }
        
        #endregion Constructors
    }
}

/*
 * Holds the pass-through server URI, which is null until configuration assigns it.
 */
using Velrenia.ParameterIdentification;

namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    public class PassThroughParameters
    {
        [ProgramParameter("PassThroughServiceServerUri", Description = "The pass-through server Uri.", Domain = ConfigurableDomain.RemoteConfig)]
        public string PassThroughServiceServerUri { get; set; }
    }
}

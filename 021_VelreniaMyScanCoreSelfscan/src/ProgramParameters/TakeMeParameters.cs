using Velrenia.ParameterIdentification;

namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    /// <summary>
    /// The parameters related to the "Take me" functionality.
    /// </summary>
    public sealed class TakeMeParameters
    {
        public TakeMeParameters()
        {
            // set some default value
            TakeMeTimeoutInSeconds = 30;
        }

        [ProgramParameter("TakeMeTimeoutInSeconds", Description = "Take me timeout in seconds.", DefaultValue = "30", Domain = ConfigurableDomain.RemoteConfig)]
        public int TakeMeTimeoutInSeconds { get; set; }
    }
}

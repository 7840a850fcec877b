using Velrenia.ParameterIdentification;

namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    public class IpcParameters
    {
        /// <summary>
        /// Gets or sets the Identification used by the TerminalManager to identify the app(state).
        /// Keep the default 'Selfscanner' when using the default setup (otherwise, update the TerminalManager config files).
        /// </summary>
        [ProgramParameter("KeepAliveIdentification", Description = "The Identification used by the TerminalManager to identify the app(state), can be a configured name or package name.", DefaultValue = "Selfscanner", Domain = ConfigurableDomain.RemoteConfig)]
        public string KeepAliveIdentification { get; set; } = "Selfscanner";

        /// <summary>
        /// Gets or sets the keep alive interval period, Value defined in seconds
        /// A value of 0 means the signal won't be sent.
        /// </summary>
        [ProgramParameter("KeepAliveIntervalInSeconds", Description = "The interval the signal is send on. If 0, the signal will not be sent.", DefaultValue = "20", Domain = ConfigurableDomain.RemoteConfig)]
        public int KeepAliveIntervalInSeconds { get; set; } = 20;
    }
}

/*
 * Holds the host name and port for terminal communication. Both are read from device
 * configuration, not remote configuration, and both have a DefaultValue of null. The port is kept
 * as a string.
 */
using Velrenia.ParameterIdentification;

namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    public class MessageServiceParameters
    {
        [ProgramParameter("TerminalCommunicationHostName", Description = "The host name for Terminal Communication.", DefaultValue = null, Domain = ConfigurableDomain.DeviceConfig)]
        public string TerminalCommunicationHostName { get; set; }

        [ProgramParameter("TerminalCommunicationPort", Description = "The Terminal Communication port.", DefaultValue = null, Domain = ConfigurableDomain.DeviceConfig)]
        public string TerminalCommunicationPort { get; set; }
    }
}

/*
 * Holds memory-load and status-sending settings. The initializers match the attribute defaults of
 * 97, 30 and 300 seconds, so by default the status is first sent 30 seconds after the device goes
 * on power and then resent every five minutes.
 */
using Velrenia.ParameterIdentification;
namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    public sealed class StatusParameters
    {
        [ProgramParameter("MaxMemoryLoad", Description = "The maximum memory load.", DefaultValue = "97", Domain = ConfigurableDomain.RemoteConfig)]
        public int MaxMemoryLoad { get; set; } = 97;

        [ProgramParameter("SendStatusTimeoutInSeconds", Description = "The time to wait before sending the status when the device is put on power.", DefaultValue = "30", Domain = ConfigurableDomain.RemoteConfig)]
        public int SendStatusTimeoutInSeconds { get; set; } = 30;

        [ProgramParameter("SendStatusIntervalInSeconds", Description = "The interval in which the status will be re-sent if the device is on power.", DefaultValue = "300", Domain = ConfigurableDomain.RemoteConfig)]
        public int SendStatusIntervalInSeconds { get; set; } = 300;
    }
}

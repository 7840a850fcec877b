/*
 * Holds the retry count and retry interval for failed cradle reads, both in the device-else-remote
 * configuration domain. Neither property has an initializer, so a new instance holds 0 for both,
 * the same as the attributes' DefaultValue of "0".
 */
using Velrenia.ParameterIdentification;

namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    public class DeviceSettingsParameters
    {
        [ProgramParameter("ReadCradleNumberOfRetries", Description = "The number of retries executed by the core library when reading the cradle fails. The default of 0 means do not retry. Not supported in demo packages.", DefaultValue = "0", Domain = ConfigurableDomain.DeviceElseRemoteConfig)]
        public int ReadCradleNumberOfRetries { get; set; }

        [ProgramParameter("ReadCradleRetryIntervalInSeconds", Description = "The interval between retries executed by the core library when reading the cradle fails. The default of 0 means retry immediately. Not supported in demo packages.", DefaultValue = "0", Domain = ConfigurableDomain.DeviceElseRemoteConfig)]
        public int ReadCradleRetryIntervalInSeconds { get; set; }
    }
}

using System.ComponentModel.DataAnnotations;

namespace Velrenia.ParametersService
{
    /// <summary>
    /// Represents parameter service polling settings
    /// </summary>
    public sealed class ParametersServicePollingSettings : IParametersServiceSettings
    {
        /// <summary>
        /// Gets or sets Program name
        /// </summary>
        [Required(ErrorMessage = "ProgramName is required.")]
        public string ProgramName { get; set; }

        /// <summary>
        /// Gets or sets Store identifier
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// Iterval time period in seconds for polling parameters service.Default value is 20 seconds
        /// </summary>
        public int PollingIntervalInSeconds { get; set; } = 20;

        /// <summary>
        /// Duration time period in hours for polling parameters service.Default value is 1 hour
        /// </summary>
        public double PollingDurationInHours { get; set; } = 1d;
    }
}

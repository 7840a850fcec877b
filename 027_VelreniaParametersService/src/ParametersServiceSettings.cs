namespace Velrenia.ParametersService
{
    /// <summary>
    /// Represents parameter service settings
    /// </summary>
    public class ParametersServiceSettings : IParametersServiceSettings
    {
        /// <summary>
        /// Gets or sets Program name
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "ProgramName is required.")]
        public string ProgramName { get; set; }

        /// <summary>
        /// Gets or sets Store identifier
        /// </summary>
        public string StoreId { get; set; }
    }
}

using Velrenia.ParameterIdentification;

namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    /// <summary>
    /// The parameters set related to the rescan functionality.
    /// </summary>
    public sealed class RescanParameters
    {
        public RescanParameters()
        {
            // set some default value
            FullForcedRescan = true;
            PostponeForcedRescan = false;
        }

        /// <summary>
        /// Gets or sets the indicator if the rescan is the postpone.
        /// </summary>        
        [ProgramParameter("PostponeForcedRescan", Description = "In case of a ForcedRescanBarcode and PostponeForcedRescan = false, immediately a EOT is triggered with a forced rescan. " +
                                                                         "If PostponeForcedRescan = true, a ForceRescan flag is set and the EOT (after shopping) will result in a rescan.",
            PossibleValues = "true, false", DefaultValue = "false", Domain = ConfigurableDomain.RemoteConfig)]
        public bool PostponeForcedRescan { get; set; }

        /// <summary>
        /// Determines whether the forced rescan will be Full or Partial. 
        /// </summary>
        [ProgramParameter("FullForcedRescan", Description = "Determines whether or not a Full rescan is started after it has been forced by a Hostess.",
            PossibleValues = "true, false", DefaultValue = "true", Domain = ConfigurableDomain.RemoteConfig)]
        public bool FullForcedRescan { get; set; }

        /// <summary>
        /// Gets or sets the confirmation mode timeout duration for selfscanner, in seconds.
        /// </summary>
        [ProgramParameter("ConfirmationModeTimeoutDurationInSeconds", Description = "Duration for selfscanner confirmation mode timeout, in seconds.", Domain = ConfigurableDomain.RemoteConfig)]
        public int ConfirmationModeTimeoutDurationInSeconds { get; set; }
    }
}

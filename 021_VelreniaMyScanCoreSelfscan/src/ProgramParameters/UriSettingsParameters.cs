/*
 * Holds one switch for adding plugin names as a suffix to the MyScan server URI. Its initializer
 * is true, matching the attribute default, so a new instance appends plugin names.
 */
using Velrenia.ParameterIdentification;

namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    /// <summary>
    /// Parameters related to specifying application server Uri's.
    /// </summary>
    public sealed class UriSettingsParameters
    {
        [ProgramParameter("AppendPluginName", Description = "Determine whether plugin names are added as suffix to the MyScan server uri.", PossibleValues = "true, false", DefaultValue = "true", Domain = ConfigurableDomain.RemoteConfig)]
        public bool AppendPluginName { get; set; } = true;
    }
}

/*
 * Holds the MyPromo screen's default language and the media URI paths for handheld and mobile
 * devices. The constructor sets all three, so a new instance has "EN" and "path" even though the
 * two path attributes declare no DefaultValue.
 */
using Velrenia.ParameterIdentification;
namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    /// <summary>
    /// The parameters which define the behaviors of the MyPromo screen.
    /// </summary>
    public class MyPromoParameters
    {
        public MyPromoParameters()
        {
            // Set default values
            DefaultLanguage = "EN";
            HandheldMediaUriPath = "path";
            MobileMediaUriPath = "path";
        }

        /// <summary>
        /// The description ties this to the application default language.
        /// OfflineTicketProcessorParameters declares its own parameter with the same key.
        /// </summary>
        [ProgramParameter("DefaultLanguage", Description = "Promotion default language. Same as the application default language.", DefaultValue = "EN", Domain = ConfigurableDomain.RemoteConfig)]
        public string DefaultLanguage { get; set; }

        [ProgramParameter("HandheldMediaUriPath", Description = "Used for item media promotion. Specifies the media URI path in case of hand held.", Domain = ConfigurableDomain.RemoteConfig)]
        public string HandheldMediaUriPath { get; set; }

        [ProgramParameter("MobileMediaUriPath", Description = "Used for item media promotion. Specifies the media URI path in case of mobile.", Domain = ConfigurableDomain.RemoteConfig)]
        public string MobileMediaUriPath { get; set; }
    }
}

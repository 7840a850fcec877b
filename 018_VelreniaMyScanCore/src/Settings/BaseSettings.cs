using System.Reflection;

namespace Velrenia.MyScan.Core.Settings
{
    /// <summary>
    /// The settings an app engine is created with.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public abstract class BaseSettings
    {
        /// <summary>
        /// The uri of the server.
        /// </summary>
        public string ServerUri { get; set; }

        /// <summary>
        /// The store the app shops in.
        /// </summary>
        public Store Store { get; set; }

        public AuthenticationSettings Authentication { get; set; }

        /// <summary>
        /// True to encrypt the parameters sent to the server.
        /// </summary>
        public bool UseSecuredParameterTransfer { get; set; }
    }
}

using Velrenia.ParameterIdentification;
namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    /// <summary>
    /// a list of parameters used by the Myscan command server
    /// </summary>
    public sealed class CommandServerParameters
    {
        public CommandServerParameters()
        {
            // set some default value
            CommandServerPort = 8001;
        }

        /// <summary>
        /// Gets or sets the port where the command server is listening.
        /// </summary>
        [ProgramParameter("CommandServerPort", Description = "Command Server Port", DefaultValue = "8001", Domain = ConfigurableDomain.RemoteConfig)]
        public int CommandServerPort { get; set; }
    }
}

namespace VELRENIA.Net.Commands
{
    /// <summary>
    /// A command received over the network: an operation and its parameters.
    /// </summary>
    public sealed class Command
    {
        internal Command(string operation, string[] parameters)
        {
            Operation = operation;
            Parameters = parameters;
        }

        /// <summary>
        /// The name of the operation; a response carries the operation of its request.
        /// </summary>
        public string Operation { get; private set; }

        /// <summary>
        /// The parameters; a response starts with "Ok" or "NOk".
        /// </summary>
        public string[] Parameters { get; private set; }
    }
}

namespace VELRENIA.Net.Commands
{
    /// <summary>
    /// A command to be sent: an operation and its parameters.
    /// </summary>
    public sealed class CommandBuilder
    {
        public CommandBuilder(string operation, params string[] parameters)
        {
            Operation = operation;
            Parameters = parameters ?? new string[0];
        }

        public string Operation { get; private set; }

        public string[] Parameters { get; private set; }
    }
}

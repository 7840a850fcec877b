namespace Velrenia.MyScan.Core.Errors
{
    /// <summary>
    /// Repräsentiert ein Error-Info.
    /// </summary>
    public class ErrorInfo
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ErrorInfo"/> Klasse.
        /// </summary>
        /// <param name="context">Der Kontext des Error-Info.</param>
        /// <param name="number">Die Nummer des Error-Info.</param>
        /// <param name="errorText">Der Error-Text des Error-Info.</param>
        internal ErrorInfo(int context, int number, string errorText)
        {
            Context = context;
            Number = number;
            ErrorText = errorText;
        }
       
        /// <summary>
        /// Ruft den Kontext des Error-Info ab.
        /// </summary>
        public int Context { get; }
        /// <summary>
        /// Ruft die Nummer des ErrorInfo ab.
        /// </summary>
        public int Number { get; }
        /// <summary>
        /// Ruft Error-Text ab.
        /// </summary>
        public string ErrorText { get; }
        /// <summary>
        /// Ruft den Fehlercode ab.
        /// </summary>
        public string ErrorCode => $"{Context}.{Number}";
    }
}

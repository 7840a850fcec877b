namespace Velrenia.MyScan.Core.Exceptions
{
    /// <summary>
    /// Repräsentiert die Ausnahmeklasse vond der Service-Klasse.
    /// </summary>
    public sealed class MyScanServiceException : MyScanException
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MyScanServiceException"/> Klasse.
        /// </summary>
        /// <param name="message">Die Fehlermeldung.</param>
        public MyScanServiceException(string message) 
            : base(message)
        { }
    }
}

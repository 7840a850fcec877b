using System;

namespace Velrenia.MyScan.Core.Exceptions
{
    /// <summary>
    /// Repräsentiert die Ausnahmeklasse von MyScan.
    /// </summary>
    public class MyScanException : Exception
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MyScanException"/> Klasse.
        /// </summary>
        /// <param name="message">Die Fehlermeldung.</param>
        public MyScanException(string message) 
            : base(message)
        { }
    }
}

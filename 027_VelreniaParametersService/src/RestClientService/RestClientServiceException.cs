/*
 * Signals a failed REST call, carrying only a message and no inner exception.
 */
using System;

namespace Velrenia.ParametersService.RestClientService
{
    public sealed class RestClientServiceException : Exception
    {
        public RestClientServiceException(string message)
            : base(message)
        {
        }
    }
}

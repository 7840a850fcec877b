using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Errors
{
    /// <summary>
    /// Stellt Service bereit um Error-Infos zu bekommen.
    /// </summary>
    internal class LogErrorService : IErrorService
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LogErrorService"/> Klasse.
        /// </summary>
        /// <param name="errorService">Ein Error Service.</param>
        public LogErrorService(IErrorService errorService)
        {
            _errorService = errorService ?? throw new ArgumentNullException(nameof(errorService));
            _logExecutor = new LogExecutor(GetType().Name);
        }

        /// <summary>
        /// Ruft die Error-Infos ab.
        /// </summary>
        /// <returns>Eine Instanz von IEnumerable<ErrorInfo>.</returns>
        public IList<ErrorInfo> GetErrorInfo()
        {
            return _logExecutor.Execute(nameof(GetErrorInfo), () => _errorService.GetErrorInfo());
        }

        private readonly IErrorService _errorService;
        private readonly LogExecutor _logExecutor;
    }
}

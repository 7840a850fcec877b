/*
 * Wraps another age verification service so each VerifyAge call passes through a LogExecutor named
 * after this class, returning whatever the executor returns.
 */
using System;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.AgeVerification
{
    internal class LogAgeVerificationService : IAgeVerificationService
    {
        private readonly IAgeVerificationService _ageVerificationService;
        private readonly LogExecutor _logExecutor;

        public LogAgeVerificationService(IAgeVerificationService ageVerificationService)
        {
            _ageVerificationService = ageVerificationService ?? throw new ArgumentNullException(nameof(ageVerificationService));
            // GetType().Name is the runtime type name, so a subclass would log under its own name.
            _logExecutor = new LogExecutor(GetType().Name);
        }

        /// <summary>
        /// The lambda defers the inner call so the executor runs it inside its own handling.
        /// </summary>
        public AgeVerificationResult VerifyAge(int age, byte[] image) => _logExecutor.Execute(nameof(VerifyAge), () => _ageVerificationService.VerifyAge(age, image));
    }
}

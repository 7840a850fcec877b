using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.PassThrough
{
    /// <summary>
    /// Decorator which will write status and error information to the log.
    /// </summary>
    internal class LogPassThroughService : IPassThroughService
    {
        private readonly IPassThroughService _passThroughService;
        private readonly LogExecutor _logExecutor;

        public LogPassThroughService(IPassThroughService passThroughService)
        {
            _passThroughService = passThroughService ?? throw new ArgumentNullException(nameof(passThroughService));
            _logExecutor = new LogExecutor(GetType().Name);
        }

        public PassThroughResponse Get(string address, IDictionary<string, string> parameters = null, IDictionary<string, string> headers = null) => _logExecutor.Execute(nameof(Get), () => _passThroughService.Get(address, parameters, headers));

        public PassThroughResponse Post(string address, IDictionary<string, string> parameters = null, object content = null, IDictionary<string, string> headers = null) => _logExecutor.Execute(nameof(Post), () => _passThroughService.Post(address, parameters, content, headers));

        public PassThroughResponse Put(string address, IDictionary<string, string> parameters = null, object content = null, IDictionary<string, string> headers = null) => _logExecutor.Execute(nameof(Put), () => _passThroughService.Put(address, parameters, content, headers));

        public PassThroughResponse Delete(string address, IDictionary<string, string> parameters = null, IDictionary<string, string> headers = null) => _logExecutor.Execute(nameof(Delete), () => _passThroughService.Delete(address, parameters, headers));
    }
}

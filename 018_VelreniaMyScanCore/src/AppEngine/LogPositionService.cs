using System;
using System.Threading.Tasks;
using Velrenia.IndoorPositioning.Positioning;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.AppEngine
{
    /// <summary>
    /// Decorator which will write status and error information to the log.
    /// </summary>
    internal class LogPositionService : IPositionService
    {
        private readonly IPositionService _positionService;
        private readonly LogExecutor _logExecutor;

        public LogPositionService(IPositionService positionService)
        {
            _positionService = positionService ?? throw new ArgumentNullException(nameof(positionService));
            _logExecutor = new LogExecutor(GetType().Name);

            _positionService.Error += HandleError;
            _positionService.PositionUpdated += HandlePositionUpdated;
        }

        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler<PositionUpdatedEventArgs> PositionUpdated;

        public Status Status => _positionService.Status;

        public void Start() => _logExecutor.Execute(nameof(Start), () => _positionService.Start());

        public void Stop() => _logExecutor.Execute(nameof(Stop), () => _positionService.Stop());

        public Task<Position> GetCurrentPositionAsync() => _logExecutor.Execute(nameof(GetCurrentPositionAsync), () => _positionService.GetCurrentPositionAsync());

        private void HandleError(object sender, ErrorEventArgs e) => _logExecutor.Execute(nameof(HandleError), () => Error?.Invoke(sender, e));

        private void HandlePositionUpdated(object sender, PositionUpdatedEventArgs e) => _logExecutor.Execute(nameof(HandlePositionUpdated), () => PositionUpdated?.Invoke(sender, e));
    }
}

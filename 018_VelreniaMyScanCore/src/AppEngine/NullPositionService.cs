using System;
using System.Threading.Tasks;
using Velrenia.IndoorPositioning.Positioning;

namespace Velrenia.MyScan.Core.AppEngine
{
    /// <summary>
    /// The position service of an app engine that was given none: positioning stays disabled and no position is known.
    /// </summary>
    internal class NullPositionService : IPositionService
    {
        public event EventHandler<ErrorEventArgs> Error { add { } remove { } }
        public event EventHandler<PositionUpdatedEventArgs> PositionUpdated { add { } remove { } }

        public Status Status => Status.Disabled;

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public Task<Position> GetCurrentPositionAsync() => Task.FromResult<Position>(null);
    }
}

using System;

namespace VELRENIA.Data
{
    /// <summary>
    /// Represents the scope of a data access, created by <see cref="IDataAccess.CreateContext"/>; disposing it ends
    /// the scope.
    /// </summary>
    public interface IDataAccessContext : IDisposable
    {
    }
}

/*
 * Keeps a database connection open for a using scope. It opens the connection only if it was
 * closed and, on disposal, closes it only when this context opened it, so a connection that was
 * already open stays open.
 */
using System.Data;

namespace VELRENIA.Data
{
  public sealed class DbConnectionContext : IDataAccessContext, System.IDisposable
  {
    private bool wasOpen;
    private bool disposed;
    private readonly System.Data.IDbConnection connection;

    public DbConnectionContext(System.Data.IDbConnection connection)
    {
      this.connection = connection;
      wasOpen = this.connection.State == System.Data.ConnectionState.Open;
      if (!wasOpen) this.connection.Open();
    }

    public System.Data.IDbConnection Connection { get { return this.connection; } }

    public void Dispose()
    {
      if (disposed)
        return;
      if (!wasOpen) connection.Close();
      disposed = true;
    }
  }
}

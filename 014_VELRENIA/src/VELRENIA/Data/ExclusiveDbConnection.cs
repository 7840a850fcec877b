/*
 * Wraps an IDbConnection so that only one thread at a time owns it, using an unnamed Mutex plus an
 * owner thread id and a reentrancy count. Open and Lock both take the mutex on the first call from
 * a thread and increment one shared count. Later calls from the owning thread only increment it.
 * Close and Unlock decrement the count and release the mutex when it drops from 1, and close the
 * underlying connection at that point if it is still open. The context methods pair an acquire with a
 * DisposeHandle that performs the matching release, so that a using block releases on the same
 * thread. Because the mutex is unnamed, it only excludes threads that use this same instance.
 */
namespace VELRENIA.Data
{
    using System;
    using System.Data;
    using System.Threading;

    using VELRENIA.General;

    /// <summary>
    /// Only allows 1 connection at a time.  Wrap this connection to the actual connection
    /// you wish to limit connectivity (possible to be this instance of itself for some reason)
    /// </summary>
    public class ExclusiveDbConnection : IDbConnection
    {
        private bool disposed;

        /// <summary>
        /// Number of outstanding Open and Lock calls by the owning thread; 0 when nobody holds the
        /// mutex.
        /// </summary>
        private int acquireCount;

        /// <summary>
        /// Managed id of the thread holding the mutex, reset to 0 on release. All ownership checks
        /// compare it with the calling thread.
        /// </summary>
        private int acquiredByThreadId;

        /// <summary>
        /// Created not initially owned. A Mutex is thread-affine, so ReleaseMutex must run on the
        /// thread that waited, which the owner checks enforce.
        /// </summary>
        private readonly Mutex mutex;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveDbConnection"/> class.
        /// </summary>
        /// <param name="underlyingConnection">
        /// The underlying connection.
        /// </param>
        /// <param name="exclusiveId">
        /// The exclusive id.
        /// </param>
        public ExclusiveDbConnection(IDbConnection underlyingConnection, string exclusiveId)
        {
            // The exclusiveId argument is not stored.
            this.UnderlyingConnection = underlyingConnection;
            this.mutex = new Mutex(false);
        }

        /// <summary>
        /// Gets the underlying connection.
        /// </summary>
        public IDbConnection UnderlyingConnection { get; private set; }

        /// <summary>
        /// Begins the transaction.
        /// </summary>
        /// <param name="il">
        /// The il.
        /// </param>
        /// <returns>
        /// The <see cref="IDbTransaction"/>.
        /// </returns>
        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            // Transactions, commands and database changes go straight to the underlying connection
            // without checking ownership or touching the mutex.
            return this.UnderlyingConnection.BeginTransaction(il);
        }

        /// <summary>
        /// Begins the transaction.
        /// </summary>
        /// <returns>
        /// The <see cref="IDbTransaction"/>.
        /// </returns>
        public IDbTransaction BeginTransaction()
        {
            return this.UnderlyingConnection.BeginTransaction();
        }

        /// <summary>
        /// Changes the database.
        /// </summary>
        /// <param name="databaseName">
        /// Name of the database.
        /// </param>
        public void ChangeDatabase(string databaseName)
        {
            this.UnderlyingConnection.ChangeDatabase(databaseName);
        }

        /// <summary>
        /// Creates a context in which the connection will be open.
        /// This method will wait until the connection is available and hang until complete.
        /// </summary>
        /// <returns>
        /// An IDisposable object which when disposed decrements the acquired count; and when it reaches 0, closes the connection and releases the lock.
        /// </returns>
        public IDisposable CreateOpenContext()
        {
            // -1 makes the mutex wait unbounded.
            return this.CreateOpenContext(-1);
        }

        /// <summary>
        /// Creates a context in which the connection will be open.
        /// </summary>
        /// <param name="timeout">
        /// The timeout.
        /// </param>
        /// <returns>
        /// An IDisposable object which when disposed decrements the acquired count; and when it reaches 0, closes the connection and releases the lock.
        /// </returns>
        public IDisposable CreateOpenContext(int timeout)
        {
            // Open runs before the handle exists, so a timeout or open failure throws without a
            // handle to dispose. The handle must be disposed on the same thread, or Close throws.
            this.Open(timeout);
            return new DisposeHandle(new Action(this.Close));
        }

        /// <summary>
        /// Is the mutex available?
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsMutexAvailable()
        {
            return this.IsMutexAvailable(0);
        }

        /// <summary>
        /// Is the mutex available?
        /// </summary>
        /// <param name="timeoutMs">
        /// The timeout in milliseconds.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsMutexAvailable(int timeoutMs)
        {
            // The owning thread reports true without waiting, which also avoids counting a
            // recursive mutex acquisition.
            int currThreadId = Thread.CurrentThread.ManagedThreadId;
            if (this.acquiredByThreadId == currThreadId)
            {
                return true;
            }

            // The mutex is taken and released straight away, so a true result is only a snapshot
            // and another thread may acquire it immediately afterwards. With the default timeout
            // of 0 this is a non-blocking poll.
            if (!this.mutex.WaitOne(timeoutMs, false))
            {
                return false;
            }

            this.mutex.ReleaseMutex();
            return true;
        }

        /// <summary>
        /// Opens the connection; this method acquires the lock and waits as long as needed for it to be available.
        /// </summary>
        public void Open()
        {
            this.Open(-1);
        }

        /// <summary>
        /// Opens the connection; this method acquires the lock and waits as long as needed for it to be available.
        /// </summary>
        /// <param name="timeout">
        /// The timeout in milliseconds for the mutex to become available.
        /// </param>
        /// <exception cref="TimeoutException">
        /// This is thrown if the connection could not be acquired.
        /// </exception>
        /// <exception cref="DbException">
        /// A database error occurred.
        /// </exception>
        public void Open(int timeout)
        {
            int currThreadId = Thread.CurrentThread.ManagedThreadId;
            if (this.acquiredByThreadId != currThreadId)
            {
                // Only a thread that doesn't already own the connection waits. A failed wait
                // throws before any state changes.
                if (!this.mutex.WaitOne(timeout, false))
                {
                    throw new TimeoutException();
                }

                try
                {
                    // If opening fails, the mutex is released and the owner id is never set, so a
                    // failed Open leaves nothing held.
                    this.UnderlyingConnection.Open();
                }
                catch
                {
                    this.mutex.ReleaseMutex();
                    throw;
                }

                // Ownership is recorded only after the underlying open succeeded.
                this.acquiredByThreadId = currThreadId;
            }
            else if (this.UnderlyingConnection.State != ConnectionState.Open)
            {
                try
                {
                    this.UnderlyingConnection.Open();
                }
                catch
                {
                    throw;
                }
            }


            // Each Open needs a matching Close. Open, Open, Close leaves the count at 1 and the
            // connection still open.
            this.acquireCount++;
        }

        /// <summary>
        /// Closes the connection.  If the acquire count reaches 0, the mutex is released.
        /// </summary>
        public void Close()
        {
            // With no outstanding acquisitions Close is a silent no-op, even on a thread that
            // doesn't own the connection.
            if (this.acquireCount < 1)
            {
                return;
            }

            int currThreadId = Thread.CurrentThread.ManagedThreadId;
            if (this.acquiredByThreadId != currThreadId)
            {
                throw new InvalidOperationException(
                    "Attempted to close an ExclusiveConnection not owned by the current thread.");
            }

            // The finally block resets ownership and releases the mutex even if closing the
            // underlying connection throws. The count is shared with Lock, so after Lock then Open
            // (count 2) a Close only decrements, and the connection stays open.
            if (this.acquireCount == 1)
            {
                try
                {
                    this.UnderlyingConnection.Close();
                }
                finally
                {
                    this.acquireCount = 0;
                    this.acquiredByThreadId = 0;
                    this.mutex.ReleaseMutex();
                }
            }
            else if (this.acquireCount > 1)
            {
                this.acquireCount--;
            }
        }

        /// <summary>
        /// Creates the lock context.
        /// This method will wait until the connection is available and hang until complete.
        /// </summary>
        /// <returns>
        /// An IDisposable object which when disposed decrements the acquired count; and when it reaches 0, the lock is released.
        /// </returns>
        public IDisposable CreateLockContext()
        {
            return this.CreateLockContext(-1);
        }

        /// <summary>
        /// Creates the lock context.
        /// </summary>
        /// <param name="timeout">
        /// The timeout in milliseconds for the mutex to become available.
        /// </param>
        /// <returns>
        /// An IDisposable object which when disposed decrements the acquired count; and when it reaches 0, the lock is released.
        /// </returns>
        public IDisposable CreateLockContext(int timeout)
        {
            // Same pattern as CreateOpenContext, but the underlying connection is never opened; the
            // last release closes it if an Open in between left it open.
            this.Lock(timeout);
            return new DisposeHandle(new Action(this.Unlock));
        }


        /// <summary>
        /// Acquires a lock on the connection; this method will block until the connection is available.
        /// </summary>
        public void Lock()
        {
            this.Lock(-1);
        }

        /// <summary>
        /// Acquires a lock on the connection; this method waits for the time specified for the connection to be available.
        /// </summary>
        /// <param name="timeout">
        /// The timeout in milliseconds for the mutex to become available.
        /// </param>
        /// <exception cref="TimeoutException">
        /// This is thrown if the connection could not be acquired.
        /// </exception>
        public void Lock(int timeout)
        {
            int currThreadId = Thread.CurrentThread.ManagedThreadId;
            // Same reentrancy as Open: only the first acquisition on a thread waits, and every
            // call increments the count.
            if (this.acquiredByThreadId != currThreadId)
            {
                if (!this.mutex.WaitOne(timeout, false))
                {
                    throw new TimeoutException();
                }

                this.acquiredByThreadId = currThreadId;
            }

            this.acquireCount++;
        }

        /// <summary>
        /// Attempts to release the lock; if this thread doesn't own the lock then this method throws.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// This is thrown if the connection is being unlocked on a thread that isn't the thread that locked it.
        /// </exception>
        public void Unlock()
        {
            int currThreadId = Thread.CurrentThread.ManagedThreadId;
            // Unlike Close, Unlock throws when nothing is held, because the owner id is then 0 and
            // cannot match the caller.
            if (this.acquiredByThreadId != currThreadId)
            {
                throw new InvalidOperationException(
                    "Attempted to unlock an ExclusiveConnection not owned by the current thread.");
            }

            // The last release closes the underlying connection if it is still open, then resets
            // the mutex state.
            if (this.acquireCount == 1)
            {
                try
                {
                    if (this.UnderlyingConnection.State != ConnectionState.Closed)
                    {
                        this.UnderlyingConnection.Close();
                    }
                }
                finally
                {
                    this.acquireCount = 0;
                    this.acquiredByThreadId = 0;
                    this.mutex.ReleaseMutex();
                }
            }
            else if (this.acquireCount > 1)
            {
                this.acquireCount--;
            }
        }

        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this.UnderlyingConnection.ConnectionString;
            }

            set
            {
                this.UnderlyingConnection.ConnectionString = value;
            }
        }

        /// <summary>
        /// The connection timeout.
        /// </summary>
        public int ConnectionTimeout
        {
            get
            {
                return this.UnderlyingConnection.ConnectionTimeout;
            }
        }

        /// <summary>
        /// Creates the command.
        /// </summary>
        /// <returns>
        /// The <see cref="IDbCommand"/>.
        /// </returns>
        public IDbCommand CreateCommand()
        {
            return this.UnderlyingConnection.CreateCommand();
        }

        /// <summary>
        /// Gets the database.
        /// </summary>
        public string Database
        {
            get
            {
                return this.UnderlyingConnection.Database;
            }
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        public ConnectionState State
        {
            get
            {
                // Threads that don't own the connection always see Closed, whatever the real state
                // of the shared connection.
                int currThreadId = Thread.CurrentThread.ManagedThreadId;
                if (this.acquiredByThreadId != currThreadId)
                {
                    return ConnectionState.Closed;
                }

                return this.UnderlyingConnection.State;
            }
        }

        /// <summary>
        /// The destruct.
        /// </summary>
        ~ExclusiveDbConnection()
        {
            // The finalizer only closes the mutex and never disposes the underlying connection.
            this.Dispose(false);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            // Explicit disposal closes the mutex first and then disposes the underlying
            // connection. Any thread still holding or waiting on the mutex is not released
            // beforehand.
            GC.SuppressFinalize(this);
            this.Dispose(true);
            this.UnderlyingConnection.Dispose();
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose(bool disposing)
        {
            // The flag makes the mutex close only once. The disposing argument does not change
            // what is done.
            if (!this.disposed)
            {
                // dispose of the underlying resources
                if (this.mutex != null)
                {
                    this.mutex.Close();
                }

                this.disposed = true;
            }
        }
    }
}

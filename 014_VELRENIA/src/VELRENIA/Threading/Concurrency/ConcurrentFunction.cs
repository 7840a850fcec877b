/*
 * Runs a per-element operation concurrently over a source sequence and hands the results back as a
 * blocking enumerable. ForEach schedules Iterate, which walks the source and starts one DoInvoke
 * task per element, while the consumer pulls results through MoveNext. Both sides share the output
 * queue, the exception queue and the pending count under _lock, and wake each other through two
 * auto-reset events. Results come out in completion order, not source order, and the object is its
 * own enumerator, so it can be enumerated only once.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace VELRENIA.Threading.Concurrency
{
    internal abstract class ConcurrentFunction<TSource, TResult> : IEnumerable<TResult>, IEnumerator<TResult>, IDisposable
    {
        /// <summary>
        /// checkOutput wakes the consumer when a result, a failure, a finished task or the end of
        /// input appears; checkInput wakes the producer when a slot may have opened.
        /// </summary>
        private readonly AutoResetEvent checkOutput = new AutoResetEvent(false);
        private readonly AutoResetEvent checkInput = new AutoResetEvent(false);

        private readonly Queue<TResult> output = new Queue<TResult>();
        private readonly Queue<Exception> exceptions = new Queue<Exception>();
        private readonly object _lock = new object();

        private Exception exception;
        private TResult current;
        private volatile int pending;
        private bool disposed;

        protected ConcurrentFunction(IEnumerable<TSource> source, ConcurrencyOptions options)
        {
            Source = source;
            Options = options;
        }

        internal bool InputDepleted
        {
            get;
            private set;
        }

        internal ConcurrencyOptions Options
        {
            get;
            private set;
        }

        internal IEnumerable<TSource> Source
        {
            get;
            private set;
        }

        internal IEnumerable<TResult> ForEach()
        {
            Options.Scheduler.ScheduleTask(this.Iterate, null);
            return this;
        }

        private void Iterate(object state)
        {
            try
            {
                foreach (TSource element in Source)
                {
                    // After Dispose this loop is skipped, so the remaining source elements are
                    // still enumerated but no more tasks are scheduled.
                    while (!disposed)
                    {
                        lock (_lock)
                        {
                            // Unconsumed results count against the limit, so a slow consumer also
                            // slows scheduling. With a limit of 2, one running task and one queued
                            // result make the producer wait. A negative limit means no limit.
                            if ((Options.MaxDegreeOfParallelism < 0) || ((pending + output.Count) < Options.MaxDegreeOfParallelism))
                            {
                                pending++;
                                Options.Scheduler.ScheduleTask(this.DoInvoke, element);
                                break;
                            }
                        }
                        // The wait happens outside the lock so tasks and MoveNext can take the
                        // lock to signal; an auto-reset event stays set until the next wait, so an
                        // earlier signal is not lost.
                        checkInput.WaitOne();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while enumerating the source is stored, and MoveNext throws it ahead
                // of any remaining results.
                lock (_lock)
                {
                    exception = ex;
                }
            }

            lock (_lock)
            {
                // Set under the lock, so a MoveNext that has just found the input unfinished is
                // still woken by this signal.
                InputDepleted = true;
                checkOutput.Set();
            }
        }

        private void DoInvoke(object state)
        {
            Invoke((TSource)state);

            lock (_lock)
            {
                pending--;
                checkOutput.Set();
                checkInput.Set();
            }
        }

        protected abstract void Invoke(TSource parameter);

        protected void AddOutput(TResult result)
        {
            lock (_lock)
            {
                output.Enqueue(result);
                checkOutput.Set();
            }

        }

        protected void AddException(Exception exception)
        {
            lock (_lock)
            {
                exceptions.Enqueue(exception);
                checkOutput.Set();
            }
        }

        #region IEnumerable<TResult> Members

        public IEnumerator<TResult> GetEnumerator()
        {
            return this;
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this;
        }

        #endregion

        #region IEnumerator<TResult> Members

        public TResult Current
        {
            get { return current; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                checkInput.Set();

                lock (_lock)
                {
                    // The events are closed only when no producer or task can still signal them.
                    if (InputDepleted && (pending <= 0))
                    {
                        checkInput.Close();
                        checkOutput.Close();
                    }
                }
            }
        }
        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get { return current; }
        }

        /// <summary>
        /// A source failure is thrown first, then queued results are returned. The sequence ends
        /// only once input is exhausted and no task is pending, and then any per-item failures are
        /// thrown together as an AggregateException.
        /// </summary>
        public bool MoveNext()
        {
            while (true)
            {
                lock (_lock)
                {
                    if (exception != null)
                        throw exception;

                    if (output.Count > 0)
                    {
                        current = output.Dequeue();
                        // Dequeuing frees a slot under the parallelism limit, so the producer is
                        // woken.
                        checkInput.Set();
                        return true;
                    }

                    if (InputDepleted && (pending <= 0))
                    {
                        current = default(TResult);

                        if (exceptions.Count > 0)
                            throw new AggregateException(exceptions.ToArray());

                        return false;
                    }
                }
                checkOutput.WaitOne();
            }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}

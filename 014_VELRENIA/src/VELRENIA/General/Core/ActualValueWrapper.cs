/*
 * Routes the current time, new GUIDs, thread sleeps and two boolean constants through an
 * interface, so callers can swap in another implementation that returns chosen values.
 */
using System;
using System.Threading;

namespace VELRENIA.General.Core
{
    public interface IActualValueWrapper
    {
        Boolean BooleanTrue { get; }

        Boolean BooleanFalse { get; }

        DateTime DateTimeNow { get; }

        Guid NewGuid { get; }

        void Sleep(Int32 milliseconds);
    }

    public class ActualValueWrapper : IActualValueWrapper
    {
        public bool BooleanTrue 
        { 
            get { return true; }
        }
        
        public bool BooleanFalse
        {
            get { return false; }
        }
        
        public DateTime DateTimeNow
        {
            // Returns local time from DateTime.Now, not UTC.
            get { return DateTime.Now; }
        }
        
        public Guid NewGuid
        {
            get { return Guid.NewGuid(); }
        }
        
        public void Sleep(Int32 milliseconds)
        {
            Thread.Sleep(milliseconds);
        }
    }
}

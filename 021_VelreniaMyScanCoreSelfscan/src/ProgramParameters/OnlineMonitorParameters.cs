/*
 * Holds the connection-check interval, the count of successful pings needed before switching to
 * online, and the reachability timeout. The constructor gives these 60, 1 and 20, matching each
 * attribute's DefaultValue. With these values a check runs every 60 seconds, one successful ping
 * is enough to go online, and a reachability check waits up to 20 seconds.
 */
using Velrenia.ParameterIdentification;
namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    public sealed class OnlineMonitorParameters
    {
        public OnlineMonitorParameters()
        {
            OnlineMonitorIntervalInSeconds = 60;
            SuccessfullPingsCountBeforeGoingOnline = 1;
            TimeoutForIsServerReachableInSeconds = 20;
        }
        /// <summary>
        /// Gets or sets the time interval for the online monitor.
        /// </summary>
        [ProgramParameter("OnlineMonitorIntervalInSeconds",
            Description = "Connection status check interval in seconds.",
            DefaultValue = "60", Domain = ConfigurableDomain.RemoteConfig)]
        public int OnlineMonitorIntervalInSeconds { get; set; }

        [ProgramParameter("SuccessfullPingsCountBeforeGoingOnline", Description = "The number of successfull pings count before going online", DefaultValue = "1", Domain = ConfigurableDomain.RemoteConfig)]
        public int SuccessfullPingsCountBeforeGoingOnline { get; set; }

        [ProgramParameter("TimeoutForIsServerReachableInSeconds", Description = "The timeout value in seconds used for checking if the server is reachable", DefaultValue = "20", Domain = ConfigurableDomain.RemoteConfig)]
        public int TimeoutForIsServerReachableInSeconds { get; set; }

    }
}

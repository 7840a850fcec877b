/*
 * Settable string properties describing a terminal's ids, service URI, network address, serial and
 * host name.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class TerminalIdentificationData
    {
        public string TerminalId { get; set; }
        public string MyScanServiceUri { get; set; }
        public string StoreId { get; set; }
        public string NetworkIp { get; set; }
        public string NetworkMac { get; set; }
        public string DeviceSerial { get; set; }
        public string HostName { get; set; }
    }
}

/*
 * Holds the confirmation request a self-scanner sends to the staff terminal: the scanner's address
 * and port, pay point, transaction number, item count and data. Equals and GetHashCode both go
 * through SimpleObjectFunctions property helpers, which keeps the two consistent.
 */
namespace VELRENIA.General.HostessMessageProvider
{
    public class ConfirmationRequest : HostessTerminalCommunicationMessage
    {
        private string _SelfScannerIPAddress;
        public string SelfScannerIPAddress
        {
            get
            {
                return _SelfScannerIPAddress;
            }
            set
            {
                // The value is passed to Tools.GetIpAdressAndPort with references to both backing
                // fields, so assigning the address can also set SelfScannerPort. Set the port
                // afterwards to override it.
                Tools.GetIpAdressAndPort(value, ref _SelfScannerIPAddress, ref _SelfScannerPort);
            }
        }

        private int _SelfScannerPort;
        public int SelfScannerPort
        {
            get
            {
                return _SelfScannerPort;
            }
            set
            {
                _SelfScannerPort = value;
            }
        }

        public int PayPoint { get; set; }
        public int TransactionNumber { get; set; }
        public int NumberOfItems { get; set; }
        public string Data { get; set; }
        public override bool Equals(object obj)
        {
            return SimpleObjectFunctions.CompareProperties<ConfirmationRequest>(this, obj);
        }

        public override int GetHashCode()
        {
            return SimpleObjectFunctions.GetHashCodeOfProperties<ConfirmationRequest>(this);
        }
    }
}

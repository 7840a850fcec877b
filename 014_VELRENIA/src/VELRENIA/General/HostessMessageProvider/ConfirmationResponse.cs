/*
 * Reply from the staff terminal to a confirmation request, carrying the single Rescan flag;
 * equality and hashing compare properties the same way the request does.
 */
namespace VELRENIA.General.HostessMessageProvider
{
    public class ConfirmationResponse : HostessTerminalCommunicationMessage
    {
        public bool Rescan { get; set; }
        public override bool Equals(object obj)
        {
            return SimpleObjectFunctions.CompareProperties<ConfirmationResponse>(this, obj);
        }

        public override int GetHashCode()
        {
            return SimpleObjectFunctions.GetHashCodeOfProperties<ConfirmationResponse>(this);
        }
    }
}

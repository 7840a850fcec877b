/*
 * Holds one past basket summary as received from the business server, with its two dates as text
 * that HistoricalBasketMapper parses.
 */
namespace Velrenia.MyScan.Core.Selfscan.HistoricalBaskets
{
    public class HistoricalBasketInfoDto
    {
        public int StoreNumber;
        public int ScannerwallNumber;
        public int TransactionNumber;
        public string CreateDate;
        public string StoreName;
        public int TotalAmount;
        public int ArticleCount;
        public string EndDateTime;
    }
}

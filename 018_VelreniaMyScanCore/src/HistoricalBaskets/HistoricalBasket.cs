using System;

namespace Velrenia.MyScan.Core.HistoricalBaskets
{
    /// <summary>
    /// A basket that a customer bought earlier.
    /// </summary>
    public sealed class HistoricalBasket
    {
        public HistoricalBasket(int storeNumber, int scannerWallNumber, int transactionNumber, DateTime createDate, string storeName, int totalAmount, int articleCount, DateTime endDateTime)
        {
            StoreNumber = storeNumber;
            ScannerWallNumber = scannerWallNumber;
            TransactionNumber = transactionNumber;
            CreateDate = createDate;
            StoreName = storeName;
            TotalAmount = totalAmount;
            ArticleCount = articleCount;
            EndDateTime = endDateTime;
        }

        public int StoreNumber { get; }

        public int ScannerWallNumber { get; }

        public int TransactionNumber { get; }

        public DateTime CreateDate { get; }

        public string StoreName { get; }

        public int TotalAmount { get; }

        public int ArticleCount { get; }

        public DateTime EndDateTime { get; }
    }
}

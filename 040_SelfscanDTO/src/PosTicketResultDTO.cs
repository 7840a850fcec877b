using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Selfscan.DTO
{
    public sealed class PosTicketResultDTO
    {
        public PosTicketResultDTO()
        {
            TransferredTicketId = string.Empty;
            OpenGateBarcode = string.Empty;
            PaymentData = string.Empty;
        }

        public bool Result { get; set; }

        public bool RescanRequired { get; set; }

        public int? RescanPercentage { get; set; }

        public int? RescanMinimalCount { get; set; }

        public int? RescanMaximalCount { get; set; }

        public int? RescanPercentageAmount { get; set; }

        public int? RescanMinimalAmount { get; set; }

        public int? RescanMaximalAmount { get; set; }

        public bool? RescanSkipAllowed { get; set; }

        public bool? RescanAbortAllowed { get; set; }

        [DefaultValue(0)]
        public int RescanReason { get; set; }

        [DefaultValue(false)]
        public bool FullRescan { get; set; }

        [DefaultValue(false)]
        public bool MultipleHandsetsReleased { get; set; }

        [DefaultValue(false)]
        public bool RescanMessage { get; set; }

        public string TransferredTicketId { get; set; }

        public string PosRescanBarcode { get; set; }

        public string OpenGateBarcode { get; set; }

        public bool PaymentRequired { get; set; }

        public string PaymentData { get; set; }

// ReSharper disable once UnusedMember.Global // Used by the XmlSerializer
        public bool ShouldSerializeRescanPercentage()
        {
            return RescanPercentage.HasValue;
        }

        // ReSharper disable once UnusedMember.Global // Used by the XmlSerializer
        public bool ShouldSerializeRescanMinimalCount()
        {
            return RescanMinimalCount.HasValue;
        }

        // ReSharper disable once UnusedMember.Global // Used by the XmlSerializer
        public bool ShouldSerializeRescanMaximalCount()
        {
            return RescanMaximalCount.HasValue;
        }

        // ReSharper disable once UnusedMember.Global // Used by the XmlSerializer
        public bool ShouldSerializeRescanPercentageAmount()
        {
            return RescanPercentageAmount.HasValue;
        }

        // ReSharper disable once UnusedMember.Global // Used by the XmlSerializer
        public bool ShouldSerializeRescanMinimalAmount()
        {
            return RescanMinimalAmount.HasValue;
        }

        // ReSharper disable once UnusedMember.Global // Used by the XmlSerializer
        public bool ShouldSerializeRescanMaximalAmount()
        {
            return RescanMaximalAmount.HasValue;
        }

        // ReSharper disable once UnusedMember.Global // Used by the XmlSerializer
        public bool ShouldSerializeRescanSkipAllowed()
        {
            return RescanSkipAllowed.HasValue;
        }

        // ReSharper disable once UnusedMember.Global // Used by the XmlSerializer
        public bool ShouldSerializeRescanAbortAllowed()
        {
            return RescanAbortAllowed.HasValue;
        }

        // ReSharper disable once UnusedMember.Global // Used by the XmlSerializer
        public bool ShouldSerializeTransferredTicketId()
        {
            return !String.IsNullOrEmpty(this.TransferredTicketId);
        }

        public string ReceiptId { get; set; }
    }
}

/*
 * Holds one result's type, quantity, identification and distribution, serialized as the XML type
 * Result; XmlSerializer calls the ShouldSerialize methods to drop empty Identification and
 * Distribution values.
 */
using System;

namespace Velrenia.Promotion.DTO
{
    using System.Xml.Serialization;

    [XmlType("Result", Namespace = "")]
    public class ResultDTO
    {
        public string Type { get; set; }

        public decimal Quantity { get; set; }

        public string Identification { get; set; }

        public string Distribution { get; set; }

        public bool ShouldSerializeIdentification()
        {
            return !string.IsNullOrEmpty(this.Identification);
        }

        /// <summary>
        /// Omits Distribution when it is empty, "lastitem" in any letter case, or "2", so
        /// "LastItem" is dropped but "Proportional" is written.
        /// </summary>
        public bool ShouldSerializeDistribution()
        {
            return !(string.IsNullOrEmpty(this.Distribution) || this.Distribution.Equals("lastitem", StringComparison.CurrentCultureIgnoreCase) || this.Distribution.ToString() == "2");
        }

        public ResultDTO()
        {
        }
    }
}

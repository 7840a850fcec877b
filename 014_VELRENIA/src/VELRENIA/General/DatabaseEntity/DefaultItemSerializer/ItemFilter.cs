/*
 * Builds item filter lists from the query-string keys id, department, itempriceid and barcode,
 * splitting each comma-separated value into an array.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace VELRENIA.General.DatabaseEntity.DefaultItemSerializer
{
    [Serializable]
    public class ItemFilter
    {
        public String[] ids { get; set; }

        public String[] departments { get; set; }

        public String[] itempriceids { get; set; }

        public String[] barcodes { get; set; }

        /// <summary>
        /// Leaves every array null.
        /// </summary>
        public ItemFilter()
        { }

        public ItemFilter(NameValueCollection queryString)
        {
            // A missing key yields an empty array and empty segments are dropped, but spaces are
            // kept: "1,,2, 3" gives "1", "2" and " 3".
            this.ids = (queryString["id"] ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            this.departments = (queryString["department"] ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            this.itempriceids = (queryString["itempriceid"] ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            this.barcodes = (queryString["barcode"] ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

    }
}

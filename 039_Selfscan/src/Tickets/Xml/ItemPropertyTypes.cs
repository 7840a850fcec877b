using System.Linq;

namespace Selfscan.Tickets.Xml
{
  /// <summary>
  /// Defines property types for a line item in the ticket sent to the POS.
  /// </summary>
  public enum ItemPropertyTypes
  {
    /// <summary>
    /// The item is a normal item.  This is sent from the terminal in a Rescanned PosScanFile.
    /// </summary>
    NORMAL,

    /// <summary>
    /// The item was replaced at the terminal during a rescan event.
    /// </summary>
    VOIDED_AT_POS,

    /// <summary>
    /// The item is not allowed to be sold at self-scanning, thus will not be enabled for scanning.
    /// </summary>
    NOT_SCANNABLE_BY_MYSCAN,

    /// <summary>
    /// An item that was restricted from sale needed to be added to the ticket for sale elsewhere at the POS.
    /// </summary>
    ADDITIONAL_SALES_OUTSIDE_MYSCAN,

    /// <summary>
    /// The item is a markdown barcode.
    /// </summary>
    MARKDOWNBARCODE
  }
}

/*
 * Lists rescan item types as int values, with EMPTY set to -1.
 */
namespace Selfscan.Tickets.Xml
{
  public enum RescanItemTypes : int
  {
    EMPTY = -1, MYSCAN_POS = 0, POS = 1, MYSCAN = 2
  }
}

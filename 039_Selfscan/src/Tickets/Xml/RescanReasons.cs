/*
 * Lists rescan reasons: None is -1, and the others have fixed values 13 and 14.
 */
namespace Selfscan.Tickets.Xml
{
  public enum RescanReasons
  {
    None = -1,
    StoreForced = 13,
    Maybe = 14
  }
}

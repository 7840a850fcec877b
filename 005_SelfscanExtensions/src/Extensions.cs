/*
 * Lazily yields the InfoItems of one InfoType or one language from any sequence, keeping their
 * order.
 */
namespace Selfscan.Extensions
{
  using System.Collections.Generic;

  public static class Extensions
  {
    public static IEnumerable<InfoItem> Filter(this IEnumerable<InfoItem> items, InfoType type)
    {
      foreach (InfoItem item in items)
      {
        if (item.Type == type)
        {
          yield return item;
        }
      }
    }
    public static IEnumerable<InfoItem> Filter(this IEnumerable<InfoItem> items, string language)
    {
      foreach (InfoItem item in items)
      {
        // Exact, case-sensitive match; a null language and an empty one are different.
        if (item.Language == language)
        {
          yield return item;
        }
      }
    }
  }
}

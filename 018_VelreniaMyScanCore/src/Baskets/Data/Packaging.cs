/*
 * Describes how an item is packed: a type, a capacity, a barcode, descriptions and an internal
 * item id. Null descriptions become an empty array, and the shared None instance has type
 * PackagingType.None, capacity 0, and a null barcode and item id.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  [Obfuscation(Exclude = true)]
  public sealed class Packaging
  {
    internal Packaging(PackagingType type, int capacity, string barcode, IEnumerable<ItemDescription> descriptions, String itemId)
    {
      Type = type;
      Capacity = capacity;
      Barcode = barcode;
      ItemId = itemId;
      Descriptions = descriptions ?? new ItemDescription[0];
    }

    public static Packaging None { get; } = new Packaging(PackagingType.None, 0, null, null, null);

    public PackagingType Type { get; }

    public int Capacity { get; }

    public string Barcode { get; }

    public IEnumerable<ItemDescription> Descriptions { get; }

    internal string ItemId { get; }
  }
}

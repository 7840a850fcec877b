/*
 * An immutable item description text tagged with its type and language; the text is required,
 * while the language may be null.
 */
using System;
using System.Reflection;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  [Obfuscation(Exclude = true)]
  public sealed class ItemDescription
  {
    internal ItemDescription(ItemDescriptionType type, string language, string description)
    {
      Type = type;
      Language = language;
      Description = description ?? throw new ArgumentNullException(nameof(description));
    }

    public string Description { get; }

    public string Language { get; }

    public ItemDescriptionType Type { get; }
  }
}

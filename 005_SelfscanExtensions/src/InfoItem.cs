namespace Selfscan.Extensions
{
  using System;
  using System.Diagnostics;

  /// <summary>
  /// Represents supplementary information about an item or an operation.
  /// </summary>
  [DebuggerDisplay("{Type} ({Value})")]
  public sealed class InfoItem
  {
    /// <summary>
    /// Implicitly converts the <see cref="InfoItem"/> to the <see cref="Value"/> it represents.
    /// </summary>
    /// <param name="item">The InfoItem to convert</param>
    /// <returns>The value of the InfoItem.</returns>
    public static implicit operator string(InfoItem item)
    {
      return item.Value;
    }

    /// <summary>
    /// Constructs a new <see cref="InfoItem"/> instance.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> of the information.</param>
    /// <param name="matchedIdentifier">The <see cref="InfoIdentifier"/> that matched the item.</param>
    /// <param name="language">The language that the information represents or <see cref="String.Empty"/> if not specific to a language.</param>
    /// <param name="value">The value of the information.</param>
    public InfoItem(InfoType type, InfoIdentifier matchedIdentifier, string language, string value)
      : this(type, new InfoIdentifier[] { matchedIdentifier }, language, value)
    {
    }

    /// <summary>
    /// Constructs a new <see cref="InfoItem"/> instance.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> of the information.</param>
    /// <param name="matchedIdentifier">The <see cref="InfoIdentifier"/> that matched the item.</param>
    /// <param name="language">The language that the information represents or <see cref="String.Empty"/> if not specific to a language.</param>
    /// <param name="value">The value of the information.</param>
    /// <param name="priority">The priority given to the IDs for the item - used by ClientController to determine which message the client should see</param>
    public InfoItem(InfoType type, InfoIdentifier matchedIdentifier, string language, string value, int priority)
      : this(type, new InfoIdentifier[] { matchedIdentifier }, language, value, priority)
    {
    }

    /// <summary>
    /// Constructs a new <see cref="InfoItem"/> instance.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> of the information.</param>
    /// <param name="matchedIdentifier">The <see cref="InfoIdentifier"/> that matched the item.</param>
    /// <param name="language">The language that the information represents or <see cref="String.Empty"/> if not specific to a language.</param>
    /// <param name="value">The value of the information.</param>
    /// <param name="priority">The priority given to the IDs for the item - used by ClientController to determine which message the client should see</param>
    /// <param name="tag">The tag to which the info item belongs.  Used with priorities to select between which info items to surface.</param>
    public InfoItem(InfoType type, InfoIdentifier matchedIdentifier, string language, string value, int priority, string tag)
      : this(type, new InfoIdentifier[] { matchedIdentifier }, language, value, priority, tag)
    {
    }

    /// <summary>
    /// Constructs a new <see cref="InfoItem"/> instance.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> of the information.</param>
    /// <param name="matchedIdentifiers">The <see cref="InfoIdentifier"/>s that matched the item.</param>
    /// <param name="language">The language that the information represents or <see cref="String.Empty"/> if not specific to a language.</param>
    /// <param name="value">The value of the information.</param>
    public InfoItem(InfoType type, InfoIdentifier[] matchedIdentifiers, string language, string value)
      : this(type, matchedIdentifiers, language, value, 8)
    {
    }
    /// <summary>
    /// Constructs a new <see cref="InfoItem"/> instance.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> of the information.</param>
    /// <param name="matchedIdentifiers">The <see cref="InfoIdentifier"/>s that matched the item.</param>
    /// <param name="language">The language that the information represents or <see cref="String.Empty"/> if not specific to a language.</param>
    /// <param name="value">The value of the information.</param>
    /// <param name="priority">The priority given to the IDs for the item - used by ClientController to determine which message the client should see</param>
    public InfoItem(InfoType type, InfoIdentifier[] matchedIdentifiers, string language, string value, int priority)
      : this(type, matchedIdentifiers, language, value, priority, "")
    {
    }

    /// <summary>
    /// Constructs a new <see cref="InfoItem"/> instance.
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> of the information.</param>
    /// <param name="matchedIdentifiers">The <see cref="InfoIdentifier"/>s that matched the item.</param>
    /// <param name="language">The language that the information represents or <see cref="String.Empty"/> if not specific to a language.</param>
    /// <param name="value">The value of the information.</param>
    /// <param name="priority">The priority given to the IDs for the item - used by ClientController to determine which message the client should see</param>
    /// <param name="tag">The tag to which the info item belongs.  Used with priorities to select between which info items to surface.</param>
    public InfoItem(InfoType type, InfoIdentifier[] matchedIdentifiers, string language, string value, int priority, string tag)
    {
      this.Type = type;
      this.Language = language;
      this.MatchedIdentifiers = matchedIdentifiers;
      this.Value = value;
      this.Priority = priority;
      this.Tag = tag;
    }
    /// <summary>
    /// Constructs a new <see cref="InfoItem"/> instance 
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> of the information.</param>
    /// <param name="matchedIdentifiers">The ids of the item which matched this infoItems filters.</param>
    /// <param name="language">The language that the information represents or <see cref="String.Empty"/> if not specific to a language.</param>
    /// <param name="value">The value of the information.</param>
    /// <param name="priority">The priority given to the IDs for the item - used by ClientController to determine which message the client should see</param>
    /// <param name="tag">The tag to which the info item belongs.  Used with priorities to select between which info items to surface.</param>
    /// <param name="message">The text that goes in ClientSidebar box</param>
    /// <param name="title">The text that goes in the title bar of the ClientSidebar box</param>
    /// <param name="barcode">The barcode which triggered the promotion to show information</param>
    public InfoItem(InfoType type, InfoIdentifier[] matchedIdentifiers, string language, string value, int priority, string tag,
                    string message, string title, string barcode)
    {
      this.Type = type;
      this.Language = language;
      this.MatchedIdentifiers = matchedIdentifiers;
      this.Value = value;
      this.Tag = tag;
      this.Priority = priority;
      this.Message = message;
      this.Title = title;
      this.Barcode = barcode;
    }

    /// <summary>
    /// Constructs a new <see cref="InfoItem"/> instance 
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> of the information.</param>
    /// <param name="matchedIdentifier">The <see cref="InfoIdentifier"/> that matched the item.</param>
    /// <param name="language">The language that the information represents or <see cref="String.Empty"/> if not specific to a language.</param>
    /// <param name="value">The value of the information.</param>
    /// <param name="message">The text that goes in ClientSidebar box</param>
    /// <param name="title">The text that goes in the title bar of the ClientSidebar box</param>
    /// <param name="barcode">The barcode which triggered the promotion to show information</param>
    public InfoItem(InfoType type, InfoIdentifier matchedIdentifier, string language, string value,
                    string message, string title, string barcode)
    {
      this.Type = type;
      this.Language = language;
      this.MatchedIdentifiers = new InfoIdentifier[] { matchedIdentifier };
      this.Value = value;
      this.Message = message;
      this.Title = title;
      this.Barcode = barcode;
    }

    /// <summary>
    /// Constructs a new <see cref="InfoItem"/> instance 
    /// </summary>
    /// <param name="type">The <see cref="InfoType"/> of the information.</param>
    /// <param name="matchedIdentifier">The <see cref="InfoIdentifier"/> that matched the item.</param>
    /// <param name="language">The language that the information represents or <see cref="String.Empty"/> if not specific to a language.</param>
    /// <param name="value">The value of the information.</param>
    /// <param name="message">The text that goes in ClientSidebar box</param>
    /// <param name="title">The text that goes in the title bar of the ClientSidebar box</param>
    /// <param name="barcode">The barcode which triggered the promotion to show information</param>
    /// <param name="department">Department</param>
    public InfoItem(InfoType type, InfoIdentifier matchedIdentifier, string language, string value,
                    string message, string title, string barcode, string department)
    {
      this.Type = type;
      this.Language = language;
      this.MatchedIdentifiers = new InfoIdentifier[] { matchedIdentifier };
      this.Value = value;
      this.Message = message;
      this.Title = title;
      this.Barcode = barcode;
      this.Department = department;
    }

    /// <summary>
    /// Gets the <see cref="InfoType"/> of the information.
    /// </summary>
    public InfoType Type { get; private set; }

    /// <summary>
    /// Gets the <see cref="InfoIdentifier"/>s that matched the item.
    /// </summary>
    public InfoIdentifier[] MatchedIdentifiers { get; private set; }

    /// <summary>
    /// Gets the language that the information represents.
    /// </summary>
    /// <value>The language of the information or <see cref="String.Empty"/> if not language specific.</value>
    public string Language { get; private set; }

    /// <summary>
    /// Gets the value of the information.
    /// </summary>
    public string Value { get; private set; }

    /// <summary>
    /// Gets the priority of the <see cref="InfoItem"/>.
    /// </summary>
    public int Priority { get; private set; }

    /// <summary>
    /// Gets the tag to which the <see cref="InfoItem"/> belongs.
    /// </summary>
    public string Tag { get; private set; }

    public string Message { get; private set; }
    public string Title { get; private set; }
    public string Barcode { get; private set; }
    public string Department { get; private set; }
  }
}

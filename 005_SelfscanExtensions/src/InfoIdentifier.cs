namespace Selfscan.Extensions
{
  using System;
  using System.Diagnostics;

  using VELRENIA.Serialization;

  #region class(es)

  /// <summary>
  /// Identifies an item for information retrieval and exposes the identified information to the service clients.
  /// </summary>
  [DebuggerDisplay("{Type} ({Value})")]
  [Serializable]
  public sealed class InfoIdentifier
  {
    /// <summary>
    /// Constructs a new <see cref="InfoIdentifier"/> instance.
    /// </summary>
    /// <param name="type">The type of identifier <paramref name="value"/> represents.</param>
    /// <param name="value">The value of the identifier.</param>
    public InfoIdentifier(InfoIdentifierType type, string value)
    {
      this.Type = type;
      this.Value = value;
    }

    /// <summary>
    /// Identifies the type of identifier <see cref="Value"/> represents.
    /// </summary>
    public InfoIdentifierType Type { get; private set; }

    /// <summary>
    /// The value of <see cref="Type"/> being identified.
    /// </summary>
    public string Value { get; private set; }
  }
  #endregion
}

using System;
using System.Globalization;

namespace Selfscan.Attributes
{
  /// <summary>
  /// A liquidation (markdown) of an item: its type and value. Its text form, which an attribute
  /// collection stores, is "Type:Value" with the value in the invariant culture.
  /// </summary>
  public sealed class Liquidation
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Liquidation"/> class.
    /// </summary>
    /// <param name="type">The liquidation type.</param>
    /// <param name="value">The liquidation value.</param>
    public Liquidation(LiquidationType type, decimal value)
    {
      this.Type = type;
      this.Value = value;
    }

    /// <summary>
    /// Gets the liquidation type.
    /// </summary>
    public LiquidationType Type { get; private set; }

    /// <summary>
    /// Gets the liquidation value: a percentage or an amount, after the type.
    /// </summary>
    public decimal Value { get; private set; }

    /// <summary>
    /// Reads a liquidation from its text form.
    /// </summary>
    /// <param name="text">The text form, as <see cref="ToString"/> gives it.</param>
    /// <param name="liquidation">The liquidation read, or null.</param>
    /// <returns>True if the text is a liquidation.</returns>
    public static bool TryParse(string text, out Liquidation liquidation)
    {
      liquidation = null;
      var parts = (text ?? string.Empty).Split(':');
      LiquidationType type;
      decimal value;
      if (parts.Length != 2
        || !Enum.TryParse(parts[0], true, out type)
        || !decimal.TryParse(parts[1], NumberStyles.Number, CultureInfo.InvariantCulture, out value))
      {
        return false;
      }

      liquidation = new Liquidation(type, value);
      return true;
    }

    /// <inheritdoc/>
    public override string ToString()
    {
      return this.Type + ":" + this.Value.ToString(CultureInfo.InvariantCulture);
    }
  }
}

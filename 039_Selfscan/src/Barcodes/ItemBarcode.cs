using Selfscan.Attributes;
using System;

namespace Selfscan.Barcodes
{
  /// <summary>
  /// Encapsulates a unit of item information encoded within an AIM barcode.
  /// </summary>
  /// <example>
  /// In the example below, the upper barcode is the POS barcode and the lower barcode is the AIM barcode.
  /// <para/>
  /// <img src="../images/barcode_examples.gif"/>
  /// </example>
  public sealed class ItemBarcode : Barcode
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ItemBarcode"/> class.
    /// </summary>
    public ItemBarcode()
    {
      // Does nothing
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ItemBarcode"/> class, which encapsulates an AIM barcode.
    /// </summary>
    /// <param name="originalString">
    /// AIM barcode.
    /// </param>
    public ItemBarcode(string originalString)
      : base(new AimBarcode(originalString), new AimBarcode(originalString).BarcodeString, new AttributeCollection())
    { }

    internal ItemBarcode(string originalString, string referrer, AttributeCollection attributes)
      : base(new AimBarcode(originalString), referrer, attributes)
    { }

    #endregion

    #region Base Class Overrides

    /// <summary>
    /// Processes the barcode parameters before assigning them to the item barcode's properties.
    /// </summary>
    protected override void OnBeforeAssignProperties()
    {
      // This must always be the first item.
      this.ConvertLiquidationTypeAndAmount();
      this.ConvertLiquidationTypeAndValue();
      this.ConvertLiquidationTypeAndLiquidationValue();

      // This should always be executed before "Price" is converted to "UnitPrice".
      CombinePriceAndPriceEnd();

      this.ConvertValue("Price", "UnitPrice");

      // The key on the POS barcode for unique barcodes is "Unique".
      this.ConvertValue("UniqueBarcode", "Unique");

      this.ConvertValue("ShowItemOnScreen", "Visible");
      this.ConvertValue("SendItemToPos", "SendToPos");

      this.ConvertValue("Date", "ExpirationDate");

      // This should only occur if "ItemMessage" does not exist.
      this.ConvertValue("MessageNumber", "ItemMessage");
      this.ConvertValue("Tag", "ItemMessage");
      this.ConvertValue("ZeroPriceRetrieveFromDB", "IgnoreZeroPrice");

      // This should only occur if "InnerQuantity" does not exist.
      this.ConvertValue("UnitCount", "InnerQuantity");
      this.ConvertValue("Quantity", "InnerQuantity");

      // This should only occur if "DefaultQuantity" does not exist.
      this.ConvertValue("InitialAmount", "DefaultQuantity");
      this.ConvertValue("InitialQuantity", "DefaultQuantity");

      // This should only occur if "AllowDuplication" does not exist.
      this.ConvertValue<bool, bool>("NoDuplication", "AllowDuplication", this.NegateBool);
      this.ConvertValue<bool, bool>("ProhibitDuplication", "AllowDuplication", this.NegateBool);

      // This should only occur if "AllowedDiscount" does not exist.
      this.ConvertValue<DiscountRestriction, AllowedDiscount>("AllowedDiscount", "AllowedDiscount", this.ConvertAllowedDiscount);
      this.ConvertValue<DiscountRestriction, AllowedDiscount>("DiscountRestriction", "AllowedDiscount", this.ConvertAllowedDiscount);
    }

    private void ConvertLiquidationTypeAndValue()
    {
      if (!this.ContainsKey("Type"))
      {
        return;
      }

      if (!this.ContainsKey("Value"))
      {
        return;
      }

      this.ConvertValue("Type", "LiquidationType");
      this.ConvertValue("Value", "LiquidationValue");
    }

    private AllowedDiscount ConvertAllowedDiscount(DiscountRestriction value)
    {
      switch (value)
      {
        case DiscountRestriction.ForbidItemAndPromotionDiscounts:
          return AllowedDiscount.Points | AllowedDiscount.Liquidation;
        case DiscountRestriction.ForbidAllButLiquidation:
          return AllowedDiscount.Liquidation;
        default:
          return AllowedDiscount.All;
      }
    }

    private bool NegateBool(bool value)
    {
      return !value;
    }

    private void ConvertValue(string from, string to)
    {
      // The out value is always the original value.  The original value is removed and added back under the alias.
      // If the value does not exist, nothing happens.
      if (this.ContainsKey(to))
      {
        return;
      }

      string value;

      if (!this.TryGetValue(from, out value))
      {
        return;
      }

      this.ClearValue(from);
      this.SetValue(to, value);
    }

    private void ConvertValue<T, U>(string from, string to, Func<T, U> conversion)
    {
      // The out value is always the original value.  The original value is removed and added back under the alias.
      // If the value does not exist, nothing happens.
      if (!from.Equals(to, StringComparison.OrdinalIgnoreCase) && this.ContainsKey(to))
      {
        return;
      }

      T value;

      if (!this.TryGetValue<T>(from, out value))
      {
        return;
      }

      U converted = conversion(value);

      this.ClearValue(from);
      this.SetValue(to, converted);
    }

    private void ConvertLiquidationTypeAndAmount()
    {
      // If LiquidationValue already exist then nothing should be done.
      if (this.ContainsKey("LiquidationValue"))
      {
        return;
      }

      NumericString amount;

      this.TryGetValue("Amount", out amount);

      // If OldUnitFactor or NewUnitFactor is present then always parse as old style.
      NumericString oldUnitFactor;
      if (!this.TryGetValue("OldUnitFactor", out oldUnitFactor))
      {
        if (amount == null)
        {
          return;
        }
      }
      NumericString newUnitFactor;
      if (!this.TryGetValue("NewUnitFactor", out newUnitFactor))
      {
        if (amount == null)
        {
          return;
        }
      }

      NumericString liquidationType;

      // If liquidation type does not exist then nothing should be done.
      if (!this.TryGetValue("LiquidationType", out liquidationType))
      {
        return;
      }

      string value;
      LiquidationType type;

      if (liquidationType.CompareTo(new NumericString(0m)) == 0)
      {
        if (amount == null)
        {
          return;
        }

        type = LiquidationType.Weight;
        amount.DecimalShiftRight(2);
        value = amount.ToString();
      }
      else if (liquidationType.CompareTo(new NumericString(4m)) == 0)
      {
        type = LiquidationType.Number;
        value = 4.ToString();
      }
      else
      {
        type = LiquidationType.Percent;
        value = liquidationType.ToString();
      }

      this.ClearValue("Amount");

      this.SetValue("LiquidationType", type.ToString());
      this.SetValue("LiquidationValue", value);
    }

    private void ConvertLiquidationTypeAndLiquidationValue()
    {
      LiquidationType type;

      if (!this.TryGetValue<LiquidationType>("LiquidationType", out type))
      {
        return;
      }

      decimal value;

      if (!this.TryGetValue<decimal>("LiquidationValue", out value))
      {
        return;
      }

      Liquidation liquidation = new Liquidation(type, value);

      this.ClearValue("LiquidationType");
      this.ClearValue("LiquidationValue");

      this.SetValue("Liquidation", liquidation);
    }

    private void CombinePriceAndPriceEnd()
    {
      string price;

      if (!this.TryGetValue("Price", out price))
      {
        return;
      }

      string priceEnd;

      if (this.TryGetValue("PriceEnd", out priceEnd))
      {
        price += priceEnd;

        this.ClearValue("PriceEnd");
      }

      NumericString value;

      if (price.IndexOf('.') < 0 && NumericString.TryCreate(price, out value))
      {
        value.DecimalShiftRight(2);
        price = value.ToString();
      }

      this.SetValue("Price", price);
    }
    #endregion
  }
}

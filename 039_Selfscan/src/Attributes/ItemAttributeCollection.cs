using System;
using System.Collections.Generic;
using System.Linq;

namespace Selfscan.Attributes
{
  /// <summary>
  /// Represents item related properties outside of the normal item barcode properties.
  /// </summary>
  public sealed class ItemAttributeCollection : AttributeCollection
  {
    #region Private members

    private readonly SingleItemAttribute<bool> allowDuplication;
    private readonly SingleItemAttribute<bool> allowRemove;
    private readonly SingleItemAttribute<bool> allowScan;
    private readonly SingleItemAttribute<AllowedDiscount> allowedDiscount;
    private readonly SingleItemAttribute<bool> askQuantity;
    private readonly SingleItemAttribute<bool> canRescan;
    private readonly SingleItemAttribute<bool> countItem;
    private readonly SingleItemAttribute<int> defaultQuantity;
    private readonly SingleItemAttribute<decimal?> exchangeRate;
    private readonly SingleItemAttribute<DateTime?> expirationDate;
    private readonly SingleItemAttribute<bool> ignoreZeroPrice;
    private readonly SingleItemAttribute<int?> innerQuantity;
    private readonly MultiItemAttribute<Liquidation> liquidation;
    private readonly SingleItemAttribute<int> points;
    private readonly SingleItemAttribute<decimal?> salePrice;
    private readonly SingleItemAttribute<string> scaledPriceCode;
    private readonly SingleItemAttribute<bool> sendToPos;
    private readonly SingleItemAttribute<bool> unique;
    private readonly SingleItemAttribute<string> uniqueGroup;
    private readonly SingleItemAttribute<decimal?> unitPrice;
    private readonly SingleItemAttribute<bool> visible;
    private readonly SingleItemAttribute<decimal?> weight;
    private readonly SingleItemAttribute<string> gs1_15;
    private readonly SingleItemAttribute<string> gs1_17;
    private readonly SingleItemAttribute<decimal?> oldUnitFactor;
    private readonly SingleItemAttribute<decimal?> newUnitFactor;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ItemAttributeCollection"/> class with the default item properties.
    /// </summary>
    public ItemAttributeCollection()
    {
      this.allowDuplication = new SingleItemAttribute<bool>(this, ItemAttributeType.AllowDuplication.ToString(), true);
      this.allowRemove = new SingleItemAttribute<bool>(this, ItemAttributeType.AllowRemove.ToString(), true);
      this.allowScan = new SingleItemAttribute<bool>(this, ItemAttributeType.AllowScan.ToString(), true);
      this.allowedDiscount = new SingleItemAttribute<AllowedDiscount>(this, ItemAttributeType.AllowedDiscount.ToString(), AllowedDiscount.All);
      this.askQuantity = new SingleItemAttribute<bool>(this, ItemAttributeType.AskQuantity.ToString(), false);
      this.canRescan = new SingleItemAttribute<bool>(this, ItemAttributeType.CanRescan.ToString(), true);
      this.countItem = new SingleItemAttribute<bool>(this, ItemAttributeType.CountItem.ToString(), true);
      this.defaultQuantity = new SingleItemAttribute<int>(this, ItemAttributeType.DefaultQuantity.ToString(), 1);
      this.exchangeRate = new SingleItemAttribute<decimal?>(this, ItemAttributeType.ExchangeRate.ToString());
      this.expirationDate = new SingleItemAttribute<DateTime?>(this, ItemAttributeType.ExpirationDate.ToString());
      this.ignoreZeroPrice = new SingleItemAttribute<bool>(this, ItemAttributeType.IgnoreZeroPrice.ToString(), false);
      this.innerQuantity = new SingleItemAttribute<int?>(this, ItemAttributeType.InnerQuantity.ToString());
      this.liquidation = new MultiItemAttribute<Liquidation>(this, ItemAttributeType.Liquidation.ToString());
      this.points = new SingleItemAttribute<int>(this, ItemAttributeType.Points.ToString(), 0);
      this.salePrice = new SingleItemAttribute<decimal?>(this, ItemAttributeType.SalePrice.ToString());
      this.scaledPriceCode = new SingleItemAttribute<string>(this, ItemAttributeType.ScaledPriceCode.ToString(), null);
      this.sendToPos = new SingleItemAttribute<bool>(this, ItemAttributeType.SendToPos.ToString(), true);
      this.unique = new SingleItemAttribute<bool>(this, ItemAttributeType.Unique.ToString(), false);
      this.uniqueGroup = new SingleItemAttribute<string>(this, ItemAttributeType.UniqueGroup.ToString(), null);
      this.unitPrice = new SingleItemAttribute<decimal?>(this, ItemAttributeType.UnitPrice.ToString());
      this.visible = new SingleItemAttribute<bool>(this, ItemAttributeType.Visible.ToString(), true);
      this.weight = new SingleItemAttribute<decimal?>(this, ItemAttributeType.Weight.ToString());
      this.gs1_15 = new SingleItemAttribute<string>(this, ItemAttributeType.GS1_15.ToString(), string.Empty);
      this.gs1_17 = new SingleItemAttribute<string>(this, ItemAttributeType.GS1_17.ToString(), string.Empty);
      this.oldUnitFactor = new SingleItemAttribute<decimal?>(this, ItemAttributeType.OldUnitFactor.ToString());
      this.newUnitFactor = new SingleItemAttribute<decimal?>(this, ItemAttributeType.NewUnitFactor.ToString());
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ItemAttributeCollection"/> class with all aspects of the item's existing attributes.
    /// </summary>
    /// <param name="attributes">Instance of the <see cref="AttributeCollection"/> class that currently represents an item's properties.</param>
    public ItemAttributeCollection(AttributeCollection attributes)
      : this()
    {
      this.AddCollection(attributes);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the flag that determines whether or not the item is allowed to be scanned more than once.
    /// </summary>
    public bool AllowDuplication
    {
      get
      {
        return this.allowDuplication.Value;
      }
    }

    /// <summary>
    /// Gets whether or not the shopper is allowed to remove the item.
    /// </summary>
    public bool AllowRemove
    {
      get
      {
        return this.allowRemove.Value;
      }
    }

    /// <summary>
    /// Gets the flag that determines whether or not scanning the item barcode is allowed.
    /// </summary>
    public bool AllowScan
    {
      get
      {
        return this.allowScan.Value;
      }
    }

    /// <summary>
    /// Gets the total weight of the bulk item barcode.
    /// </summary>
    public decimal? Weight
    {
      get
      {
        return this.weight.Value;
      }
    }

    /// <summary>
    /// Gets the value that determines if quantity is shown.
    /// </summary>
    public bool AskQuantity
    {
      get
      {
        return this.askQuantity.Value;
      }
    }

    /// <summary>
    /// Gets the scaled pricing code assigned to the barcode.
    /// </summary>
    public string ScaledPriceCode
    {
      get
      {
        return this.scaledPriceCode.Value;
      }
    }

    /// <summary>
    /// Gets the flag that determines whether or not the shopper can rescan the item at the terminal.
    /// </summary>
    public bool CanRescan
    {
      get
      {
        return this.canRescan.Value;
      }
    }

    /// <summary>
    /// Gets whether or not the item should be counted.
    /// </summary>
    public bool CountItem
    {
      get
      {
        return this.countItem.Value;
      }
    }

    /// <summary>
    /// Gets the default item quantity.
    /// </summary>
    public int DefaultQuantity
    {
      get
      {
        return this.defaultQuantity.Value;
      }
    }

    /// <summary>
    /// Gets the expiration date of the barcode.
    /// </summary>
    public DateTime? ExpirationDate
    {
      get
      {
        return this.expirationDate.Value;
      }
    }

    /// <summary>
    /// Gets the GS1_15 info of the barcode.
    /// </summary>
    public string GS1_15
    {
      get
      {
        return gs1_15.Value;
      }
    }

    /// <summary>
    /// Gets the GS1_17 info of the barcode.
    /// </summary>
    public string GS1_17
    {
      get
      {
        return gs1_17.Value;
      }
    }

    /// <summary>
    /// Gets the old unit factor of the barcode.
    /// </summary>
    public decimal? OldUnitFactor
    {
      get
      {
        return oldUnitFactor.Value;
      }
    }

    /// <summary>
    /// Gets the new unit factor of the barcode.
    /// </summary>
    public decimal? NewUnitFactor
    {
      get
      {
        return newUnitFactor.Value;
      }
    }

    /// <summary>
    /// Gets the flag for determining whether or not the item should be sent to the POS.
    /// </summary>
    public bool SendToPos
    {
      get
      {
        return this.sendToPos.Value;
      }
    }

    /// <summary>
    /// Gets the number of individual items within the case/bulk item barcode.
    /// </summary>
    public int? InnerQuantity
    {
      get
      {
        return this.innerQuantity.Value;
      }
    }

    /// <summary>
    /// Gets the flag that determines whether or not the shopper should be alerted by a zero-price item.
    /// </summary>
    public bool IgnoreZeroPrice
    {
      get
      {
        return this.ignoreZeroPrice.Value;
      }
    }

    /// <summary>
    /// Gets the override item point value from a barcode.
    /// </summary>
    public int Points
    {
      get
      {
        return this.points.Value;
      }
    }

    /// <summary>
    /// Gets the overridden unit price of the item.
    /// </summary>
    /// <remarks>
    /// WARNING: LEGACY CODE
    /// This is currently being used by price-embedded barcodes and customer added items
    /// at the time of this comment.  The new mechanism with sequenced AIM barcodes will
    /// likely deprecate this architecture.  Check the POS barcode format properties 'Price',
    /// 'PriceSource', and 'PriceOnly' (as of v1.1 and beyond).</remarks>
    public decimal? UnitPrice
    {
      get
      {
        return this.unitPrice.Value;
      }
    }

    /// <summary>
    /// Gets the overridden sale price of the item.
    /// </summary>
    /// <remarks>
    /// This is a temporary feature where a price is altered from the normal behavior.
    /// </remarks>
    public decimal? SalePrice
    {
      get
      {
        return this.salePrice.Value;
      }
    }

    /// <summary>
    /// Gets the liquidations that are targeted to execute on the item.
    /// </summary>
    public IList<Liquidation> Liquidations
    {
      get
      {
        return this.liquidation.Values;
      }
    }

    /// <summary>
    /// Gets the flag that determines whether or not the item, when scanned as the first item on the ticket, should prevent further scans until the ticket is emptied or the store associate linking the two barcodes.
    /// </summary>
    /// <remarks>
    /// This technically has a graphical effect with respect to the screen repositioning the unique item to the center of the screen during the scan.
    /// </remarks>
    public bool Unique
    {
      get
      {
        return this.unique.Value;
      }
    }

    /// <summary>
    /// Gets the flag that determines if a unique item barcode should be placed in a grouping with another item or not.
    /// </summary>
    public string UniqueGroup
    {
      get
      {
        return this.uniqueGroup.Value;
      }
    }

    /// <summary>
    /// Gets the flag that determines whether the item barcode should visibly appear on the ticket or not.
    /// </summary>
    public bool Visible
    {
      get
      {
        return this.visible.Value;
      }
    }

    /// <summary>
    /// Gets the specified point and/or liquidation restriction(s) to the item barcode.
    /// </summary>
    public AllowedDiscount AllowedDiscount
    {
      get
      {
        return this.allowedDiscount.Value;
      }
    }

    /// <summary>
    /// Gets the exchange rate used to calculate the tax for a price reduction and coupon.
    /// </summary>
    public decimal? ExchangeRate
    {
      get
      {
        return exchangeRate.Value;
      }
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// Computes the total scale despite the other values being nullable.
    /// </summary>
    /// <returns>The scale to compute unit pricing based on the weight, case count, etc.</returns>
    internal decimal Scale
    {
      get
      {
        decimal value = this.InnerQuantity.GetValueOrDefault(1);

        if (this.Weight.HasValue)
        {
          value *= this.Weight.Value;
        }

        return value;
      }
    }
    #endregion
  }
}

/*
 * Holds pricing and discount switches for ticket calculation. The five booleans have no
 * initializers, so they start false, matching each attribute's "false" default. The two remaining
 * settings also start at zero: the enum property and the integer RoundingType, whose 0 means no
 * rounding.
 */
using Velrenia.ParameterIdentification;
namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    public sealed class TicketSettingsParameters
    {
        [ProgramParameter("LowestPriceType34ComponentCalculation", Description = "Price component calculation.", PossibleValues = "true, false", DefaultValue = "false", Domain = ConfigurableDomain.RemoteConfig)]
        public bool LowestPriceType34ComponentCalculation { get; set; }

        [ProgramParameter("PriceBarcodeAllowDiscountDirect", Description = "If true, direct discounts can be applied to the price from the PriceBarcode.", PossibleValues = "true, false", DefaultValue = "false", Domain = ConfigurableDomain.RemoteConfig)]
        public bool PriceBarcodeAllowDiscountDirect { get; set; }

        [ProgramParameter("LiquidationSubtractFromNettoPrice", Description = "If true, promotions may be applied on liquidation items.", PossibleValues = "true, false", DefaultValue = "false", Domain = ConfigurableDomain.RemoteConfig)]
        public bool LiquidationSubtractFromNettoPrice { get; set; }

        /// <summary>
        /// The description pairs true with falling back to the gross price when all price changes
        /// together would make an item's price negative.
        /// </summary>
        [ProgramParameter("NegativePriceAllowed", Description = "If true, if the SelfScanner calculates all the price changes and this results in a negative price for the item, the SelfScanner should not calculate the price changes but use the gross price instead.",
            PossibleValues = "true, false", DefaultValue = "false", Domain = ConfigurableDomain.RemoteConfig)]
        public bool NegativePriceAllowed { get; set; }

        /// <summary>
        /// This widens the negative check to include zero: a price of exactly 0 counts as negative
        /// only when this is true.
        /// </summary>
        [ProgramParameter("NegativePriceIsLessThanOrEqualsZero", Description = "If true, zero is also handled as a negative price.", PossibleValues = "true, false", DefaultValue = "false", Domain = ConfigurableDomain.RemoteConfig)]
        public bool NegativePriceIsLessThanOrEqualsZero { get; set; }

        /// <summary>
        /// There is no initializer, so the property starts at the enum's zero value, which the
        /// attribute lists as AllowAnyPriceChange.
        /// </summary>
        [ProgramParameter("IgnoreMultiplePriceChanges",
            Description = "If a price is affected by multiple \"price changes\", ignore these changes all together.",
            PossibleValues = "AllowAnyPriceChange = 0,\nDisableMultiplePromotions = 1,\nDisableMultipleItemDiscounts = 2,\nDisableMultipleAny = 3",
            DefaultValue = "AllowAnyPriceChange = 0", Domain = ConfigurableDomain.RemoteConfig)]
        public global::Selfscan.Settings.MultiplePriceChangeBehavior IgnoreMultiplePriceChanges { get; set; }

        /// <summary>
        /// The property is a plain int that accepts any value. Only 0 to 4 are listed as options,
        /// so values outside that range are not rejected here.
        /// </summary>
        [ProgramParameter("RoundingType",
            Description = "Controls how prices are rounded."
                          + " Valid options are 0 (No rounding), 1 (ALPHA rounding), 2 (BETA rounding), 3 (Whole major currency units rounding), 4 (GAMMA rounding)",
            PossibleValues = "0=No rounding,\n1=ALPHA rounding,\n2=BETA rounding,\n3=Whole major currency units rounding,\n4=GAMMA rounding",
            DefaultValue = "0=No rounding", Domain = ConfigurableDomain.RemoteConfig)]
        public int RoundingType { get; set; }
    }
}

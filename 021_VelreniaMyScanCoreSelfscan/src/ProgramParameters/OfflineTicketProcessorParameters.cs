/*
 * Holds the configuration for the offline ticket processor: database connection strings and paths,
 * the ticket processor type, the default language and the promotion calculation rules. It also
 * carries the nested TicketSettingsParameters. Properties with initializers start at the values
 * their attributes name as defaults. Those without initializers start at null or at the enum's
 * zero value.
 */
using Velrenia.ParameterIdentification;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters.Enums;
namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters
{
    /// <summary>
    /// a list of parameters used by the Selfscan engine offline ticket processor
    /// </summary>
    public sealed class OfflineTicketProcessorParameters
    {
        [ProgramParameter("ItemDatabaseConnectionString",
                          Description = "The connection string for item database.", Domain = ConfigurableDomain.RemoteConfig)]
        public string ItemDatabaseConnectionString { get; set; }

        [ProgramParameter("PromotionDatabaseConnectionString",
                          Description = "The connection string for promotion database.", Domain = ConfigurableDomain.RemoteConfig)]
        public string PromotionDatabaseConnectionString { get; set; }

        /// <summary>
        /// There is no initializer, so the property starts at the enum's zero value. The attribute
        /// lists OnlineTicketProcessor as 0.
        /// </summary>
        [ProgramParameter("TicketProcessorType"
            , Description = "The type of the ticket processor.", PossibleValues = "OnlineTicketProcessor = 0,\nOfflineTicketProcessor = 1", DefaultValue = "OnlineTicketProcessor = 0", Domain = ConfigurableDomain.RemoteConfig)]
        public TicketProcessorType TicketProcessorType { get; set; }

        /// <summary>
        /// There is no initializer, so this holds null in a new instance. The attribute's "EN" is
        /// not applied by this class; MyPromoParameters, by contrast, sets "EN" in its constructor.
        /// </summary>
        [ProgramParameter("DefaultLanguage"
            , Description = "The default language of the application.", DefaultValue = "EN", Domain = ConfigurableDomain.RemoteConfig)]
        public string DefaultLanguage { get; set; }

        [ProgramParameter("DataDatabasePath"
        , Description = "The path where the item database is stored.", Domain = ConfigurableDomain.RemoteConfig)]
        public string DataDatabasePath { get; set; }

        /// <summary>
        /// This defaults to an empty string rather than null, unlike DataDatabasePath. Code that
        /// combines the two paths therefore gets a usable sub-path value even when it is unset.
        /// </summary>
        [ProgramParameter("CompactSubPath"
        , Description = "The subpath (per store) where the item database is stored.", Domain = ConfigurableDomain.RemoteConfig)]
        public string CompactSubPath { get; set; } = string.Empty;

        /// <summary>
        /// There is no initializer, so the property starts at the enum's zero value, which the
        /// attribute lists as FavorCustomer.
        /// </summary>
        [ProgramParameter("PromotionCalculationRule",
            Description = "The promotion module rule that determines in which favor the calculations are made.",
            PossibleValues = "FavorCustomer = 0,\nFavorStore = 1",
            DefaultValue = "FavorCustomer = 0", Domain = ConfigurableDomain.RemoteConfig)]
        public DataClassifications.Promotions.Calculations.CalculationRule PromotionCalculationRule { get; set; }

        /// <summary>
        /// The initializer matches the attribute default, MostExpensiveItem, which is value 1 and
        /// not the enum's zero value. The explicit initializer is therefore needed to match the
        /// documented default.
        /// </summary>
        [ProgramParameter("PromotionDiscountDistribution",
            Description = "The setting that determines how a discount amount is distributed amongst the items in a combination.",
            PossibleValues = "MostExpensiveItem = 1,\nProportional = 2,\nLastItem = 3,\nFirstItem = 4",
            DefaultValue = "MostExpensiveItem = 1", Domain = ConfigurableDomain.RemoteConfig)]
        public DataClassifications.Promotions.Calculations.DiscountDistribution PromotionDiscountDistribution { get; set; } = DataClassifications.Promotions.Calculations.DiscountDistribution.MostExpensiveItem;

        [ProgramParameter("PromotionDiscountRounding",
            Description = "Determines how fractional values are rounded.",
            PossibleValues = "RoundNormal = 0,\nRoundUp = 1,\nRoundDown = 2,\nRoundUpTo5Cents = 3",
            DefaultValue = "RoundNormal = 0", Domain = ConfigurableDomain.RemoteConfig)]
        public DataClassifications.Promotions.Calculations.DiscountRounding PromotionDiscountRounding { get; set; } = DataClassifications.Promotions.Calculations.DiscountRounding.RoundNormal;

        /// <summary>
        /// The default, ModifyMostExpensive (1), is again a non-zero value. The initializer makes a
        /// new instance keep rounding differences on the most expensive item instead of discarding
        /// them.
        /// </summary>
        [ProgramParameter("PromotionRoundingSurplus",
            Description = "Any fractional difference between calculated and rounded values can be either added to the most expensive item or discarded.",
            PossibleValues = "Discard = 0,\nModifyMostExpensive = 1",
            DefaultValue = "ModifyMostExpensive = 1", Domain = ConfigurableDomain.RemoteConfig)]
        public DataClassifications.Promotions.Calculations.RoundingSurplus PromotionRoundingSurplus { get; set; } = DataClassifications.Promotions.Calculations.RoundingSurplus.ModifyMostExpensive;

        /// <summary>
        /// This property has no ProgramParameter attribute and no initializer. Parameters'
        /// constructor creates an instance for it, but an object created directly has null here.
        /// </summary>
        public TicketSettingsParameters TicketSettings
        {
            get; set;
        }
    }
}

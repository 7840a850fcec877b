/*
 * Shapes of one promotion. PromotionModuleCombination carries limits, priorities, a period, texts
 * and two lists of logic groups: activator groups and result groups. Each group class creates its
 * own list on first read. Texts, results, activators and identifications are structs, so list
 * elements are copies.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using VELRENIA.General.DatabaseEntity.GenericProperties;

namespace VELRENIA.General.DatabaseEntity.PromotionModule
{
    public class PromotionModuleCombination
    {
        public string GroupReferenceID { get; set; }
        public string PromotionGroup { get; set; }
        public int CountLimit { get; set; }
        public string ReferenceID { get; set; }
        public int DiscountLimit { get; set; }
        /// <summary>
        /// Combination texts.
        /// </summary>
        public List<CombinationTextType> ItemTexts { get; set; }
        public List<PromotionModuleActivatorAndGroup> ActivatorLogicGroups { get; set; }
        public List<PromotionModuleResultAndGroup> ResultLogicGroups { get; set; }
        public int CombinationID { get; set; }
        public int DefaultPriority { get; set; }
        public int InternalPriority { get; set; }
        public Period Period { get; set; }
        public MessageType ItemType { get; set; }
        public ActionType ActionType { get; set; }
        public string PriceLine { get; set; }
        /// <summary>
        /// Only ReferenceID gets a value here. ItemTexts, both group lists and Period stay null
        /// until the caller assigns them.
        /// </summary>
        public PromotionModuleCombination()
        {
            ReferenceID = "";
        }
    }

    public struct CombinationTextType
    {
        public int TextType { get; set; }
        public string Text { get; set; }
        public string Language { get; set; }
    }

    public struct PromotionModuleResult
    {
        public int DiscountDistribution { get; set; }
        public int ResultType { get; set; }
        public int Quantity { get; set; }
        public string ResultValue { get; set; }
    }

    public class PromotionModuleResultAndGroup
    {
        private List<PromotionModuleResult> FResults;
        /// <summary>
        /// Created on first read, so it is never null. There is no setter, so callers add to this
        /// list rather than replace it. To change a struct element, read it out, edit the copy and
        /// store it back at its index; assigning a property of list[i] directly does not compile.
        /// </summary>
        public List<PromotionModuleResult> Results
        {
            get
            {
                if (this.FResults == null) { this.FResults = new List<PromotionModuleResult>(); }
                return this.FResults;
            }
        }
    }

    public class PromotionModuleActivatorAndGroup
    {
        private List<PromotionModuleActivator> FActivators;
        public List<PromotionModuleActivator> Activators
        {
            get
            {
                if (this.FActivators == null) { this.FActivators = new List<PromotionModuleActivator>(); }
                return this.FActivators;
            }
        }
    }

    /// <summary>
    /// A struct holding reference members. Copying an activator copies the Period and
    /// Identification references, so both copies share those objects. Identification starts null,
    /// unlike the lists that the group classes create on first read.
    /// </summary>
    public struct PromotionModuleActivator
    {
        public Period Period { get; set; }
        public bool Exludefromcalculation { get; set; }
        public string ExpirationLimit { get; set; }
        public int Operator { get; set; }
        public int ActivatorType { get; set; }
        public int Quantity { get; set; }
        public bool Mandatory { get; set; }
        public List<ActivatorIdentification> Identification { get; set; }
    }

    public struct ActivatorIdentification
    {
        public int Type { get; set; }
        public string Value { get; set; }
    }
}

/*
 * Container for one promotion import. It holds the list of promotions and import metadata, plus
 * interaction tables kept in a PromotionModuleInteractions object. The constructor starts both the
 * list and the interaction tables empty.
 */
using System;
using System.Collections.Generic;
using VELRENIA.General.DatabaseEntity.GenericProperties;
using DataClassifications.Promotions;

namespace VELRENIA.General.DatabaseEntity.PromotionModule
{
    public class PromotionModuleDataSet
    {
        #region Global container
        public PromotionModuleInteractions PromotionModuleInteractions { get; set; }
        #endregion

        #region constructor
        public PromotionModuleDataSet()
        {
            this.PromotionModuleInteractions = new PromotionModuleInteractions();
            this.Promotions = new List<PromotionModuleCombination>();
        }
        #endregion
        #region expose data

        /// <summary>
        /// Interactions and InteractionNames have no storage of their own; they read and write
        /// through PromotionModuleInteractions. Assigning a new PromotionModuleInteractions
        /// therefore swaps both tables at once, and setting it to null makes both throw
        /// NullReferenceException.
        /// </summary>
        public Dictionary<string, Dictionary<string, Interaction>> Interactions { get { return this.PromotionModuleInteractions.Interactions; } set { this.PromotionModuleInteractions.Interactions = value; } }
        public Dictionary<string, int> InteractionNames { get { return this.PromotionModuleInteractions.InteractionNames; } set { this.PromotionModuleInteractions.InteractionNames = value; } }

        public string StoreDirectory { get; set; }
        public int SessionNumber { get; set; }

        public DateTime ItemDate { get; set; }
        public string ImportFilename { get; set; }

        public MessageType MessageType { get; set; }

        public List<PromotionModuleCombination> Promotions { get; set; }
        #endregion
    }
}

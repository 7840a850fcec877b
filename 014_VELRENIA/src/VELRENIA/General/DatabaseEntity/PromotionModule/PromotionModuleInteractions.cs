/*
 * Holds two tables that start empty. InteractionNames maps a name to an int, and Interactions maps
 * an outer string key to an inner dictionary of Interaction values by string key.
 */
using System.Collections.Generic;
using DataClassifications.Promotions;

namespace VELRENIA.General.DatabaseEntity.PromotionModule
{
    public class PromotionModuleInteractions
    {
        public PromotionModuleInteractions()
        {
            this.InteractionNames = new Dictionary<string, int>();
            this.Interactions = new Dictionary<string, Dictionary<string, Interaction>>();
        }

        public Dictionary<string, int> InteractionNames { get; set; }
        public Dictionary<string, Dictionary<string, Interaction>> Interactions { get; set; }
    }
}

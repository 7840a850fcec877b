/*
 * Bundles item definitions with promotion definitions; both lists stay null until assigned.
 */
using System.Collections.Generic;
using Velrenia.Promotion.DTO;

namespace Selfscan.DTO
{
    public class ItemDataDTO
    {
        public List<ItemDefinitionDTO> Items { get; set; }

        public List<PromotionDefinitionDTO> Promotions { get; set; }
    }
}

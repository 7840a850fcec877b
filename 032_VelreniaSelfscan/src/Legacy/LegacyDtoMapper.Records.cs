/*
 * Builds legacy transfer records from a ticket snapshot. Each helper is a lazy iterator that
 * flattens one part of the source into a DTO sequence: scan-entry and item attributes, short and
 * long descriptions, item and liquidation discounts, activated promotions per activation token,
 * and regular, additional and container items. Because they use yield, nothing is built until the
 * caller enumerates, and each enumeration walks the current source data again.
 * CreateItemDefinitionByReferenceDtos reduces a ticket view to one reference record per main item.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using Velrenia.Barcodes.Aim;
using Velrenia.DTO;
using AttributeDTO = Velrenia.Selfscan.DTO.AttributeDTO;
using Velrenia.Selfscan.Attributes;
using AttributeFormatter = Selfscan.Attributes.AttributeFormatter;
using Velrenia.Selfscan.DTO.Extensions;
using Velrenia.Selfscan.Processing;
using Selfscan.DTO;
using SelfscanDTO = Selfscan.DTO;
using Velrenia.Selfscan.View;

namespace Velrenia.Selfscan.Legacy
{
    public static partial class LegacyDtoMapper
    {
        /// <summary>
        /// Emits one record per value, so a key holding three values yields three records with the
        /// same Name, and a key with an empty value list yields nothing.
        /// </summary>
        private static IEnumerable<AttributeDTO> CreateScanEntryAttributeDtos( ScanEntry x )
        {
            foreach ( var keyValue in x.Attributes )
            {
                foreach ( var value in keyValue.Value )
                {
                    yield return new AttributeDTO
                    {
                        Name = keyValue.Key,
                        Value = value
                    };
                }
            }
        }

        /// <summary>
        /// Copies every attribute except the unit price key, then decides separately whether to add
        /// a derived unit price record at the end.
        /// </summary>
        private static IEnumerable<AttributeDTO> CreateAttributeDtos(Item x)
        {
            bool hasUnitPrice = false;

            foreach (var keyValue in x.Attributes)
            {
                foreach(var value in keyValue.Value)
                {
                    // The key match ignores case, so any casing of the unit price key is dropped
                    // here and stands only as a flag for the check below.
                    if (string.Equals(AssortmentProcessorConstants.AttributeKeyUnitPrice, keyValue.Key, StringComparison.OrdinalIgnoreCase))
                    {
                        hasUnitPrice = true;
                        continue;
                    }

                    yield return new AttributeDTO
                    {
                        Name = keyValue.Key,
                        Value =value                        
                    };
                }
            }

            // Derived price is net plus total discount minus deposit; for example net 4.50,
            // discount 0.50 and deposit 0.25 give 4.75.
            var price = x.Price.NetPrice + x.Price.TotalDiscount - x.Price.Deposit;
            // If that 4.75 equals UnitPrice and no unit price attribute was present, no record is
            // added. A stored unit price attribute forces the record even when the values match,
            // so the output carries the derived value in place of the stored one.
            if (price != x.UnitPrice || hasUnitPrice)
            {
                yield return new AttributeDTO
                {
                    Name = AssortmentProcessorConstants.AttributeKeyUnitPrice,
                    Value = AttributeFormatter.SerializeAttribute(price)
                };
            }
        }

        /// <summary>
        /// Null and empty descriptions are skipped, so an item yields zero, one or two records.
        /// </summary>
        private static IEnumerable<ItemDescriptionDTO> CreateItemDescriptionDtos( Item x )
        {
            if (!string.IsNullOrEmpty(x.ShortDescription))
            {
                yield return new ItemDescriptionDTO
                {
                    Description = x.ShortDescription,
                    Type = "Short"
                };
            }

            if (!string.IsNullOrEmpty(x.LongDescription))
            {
                yield return new ItemDescriptionDTO
                {
                    Description = x.LongDescription,
                    Type = "Long"
                };
            }
        }

        /// <summary>
        /// Only discounts above zero produce a modifier; the two records share the same Type and
        /// differ by Category.
        /// </summary>
        private static IEnumerable<PriceModifierDTO> CreatePriceModifierDtos( Item x )
        {
            if (x.Price.ItemDiscount > 0)
            {
                yield return new PriceModifierDTO
                {
                    Category="Item",
                    Type = "Diskon",
                    Value = x.Price.ItemDiscount
                };
            }

            if (x.Price.LiquidationDiscount > 0)
            {
                yield return new PriceModifierDTO
                {
                    Category = "Liquidation",
                    Type = "Diskon",
                    Value = x.Price.LiquidationDiscount
                };
            }
        }

        private static IEnumerable<ItemDefinitionByReferenceDTO> CreateItemDefinitionByReferenceDtos( TicketView x )
        {
            // The view merges additional items into their main items, so several display items can
            // point to the same main item.
            var view = new TicketView( x.Ticket, Velrenia.Selfscan.View.Compression.IntegrateAdditionalItems );
            HashSet<string> currentMainItemIndexes = new HashSet<string>();

            foreach ( var item in view.Snapshot.DisplayItems )
            {
                // HashSet.Add returns false for an identity already seen, so only the first
                // display item per main item produces a record.
                if ( currentMainItemIndexes.Add( item.MainItem.Identity ) )
                {
                    yield return CreateItemDefinitionByReferenceDto( item );
                }
            }
        }

        private static IEnumerable<ItemDefinitionDTO> CreateAdditionalItemDefinitionDtos( DisplayItem x )
        {
            foreach ( var item in x.AdditionalItems )
            {
                foreach ( var additionalItem in item.Items )
                {
                    yield return CreateItemDefinitionDto( additionalItem );
                }
            }
        }

        private static IEnumerable<SnapshotPromotionDTO> CreateSnapshotPromotionDtos( IEnumerable<ActivatedPromotion> promotions )
        {
            foreach ( var promotion in promotions )
            {
                // One record per activation token, so a promotion with no tokens contributes
                // nothing.
                foreach ( var token in promotion.ActivationTokens )
                {
                    yield return CreateSnapshotPromotionDto( token, promotion );
                }
            }
        }

        /// <summary>
        /// Output order is regular items, then the items of each additional group in turn, then
        /// container items when a container item exists.
        /// </summary>
        private static IEnumerable<SnapshotItemDTO> CreateSnapshotItemDtos( DisplayItem x )
        {
            foreach ( var item in x.Items )
            {
                yield return CreateSnapshotItemDto( item );
            }

            foreach ( var item in x.AdditionalItems )
            {
                foreach ( var additionalItem in item.Items )
                {
                    yield return CreateSnapshotItemDto( additionalItem );
                }
            }

            if ( x.ContainerItem != null )
            {
                foreach ( var item in x.ContainerItem.Items )
                {
                    yield return CreateSnapshotItemDto( item );
                }
            }
        }
    }
}

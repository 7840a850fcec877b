namespace Velrenia.Selfscan.Processing
{
    using System;
    using System.Collections.Generic;

    using Velrenia.Barcodes.Aim;
    using Velrenia.DTO;
    using Velrenia.Selfscan.Attributes;
    using Velrenia.Selfscan.DTO;

    /// <summary>
    ///     Provides methods for mapping domain model to the transfer class hierarchy.
    /// </summary>
    public static partial class TicketDtoMapper
    {
        #region Mapping Registration

        /// <summary>
        ///     A map of all registered models to DTO objects
        /// </summary>
        private static readonly DtoMapper Mapper = new DtoMapper();

        /// <summary>
        ///     Initializes the static members of the <see cref="TicketDtoMapper"/> class.
        /// </summary>
        static TicketDtoMapper()
        {
            Mapper = new DtoMapper();
            Mapper.RegisterDtoMapping(new DateTimeMapping());
            Mapper.RegisterDtoMapping<Promotion, PromotionDTO>(new PromotionMapping());
            Mapper.RegisterDtoMapping<ActivatedPromotion, ActivatedPromotionDTO>(new ActivatedPromotionMapping());
            Mapper.RegisterDtoMapping<Price, PriceDTO>(new PriceMapping());
            Mapper.RegisterDtoMapping<TicketMetaData, TicketMetaDataDTO>(new TicketMetaDataMapping());
            Mapper.RegisterDtoMapping<ScanEntry, ScanEntryDTO>(new ScanEntryMapping());
            Mapper.RegisterDtoMapping<Packaging, PackagingDTO>(new PackagingMapping());
            Mapper.RegisterDtoMapping<ItemReference, ItemReferenceDTO>(new ItemReferenceMapping());
            Mapper.RegisterDtoMapping<ItemDescription, ItemDescriptionDTO>(new ItemDescriptionMapping());
            
            Mapper.RegisterDtoMapping(new EnumDtoMapper<ItemType>
                {
                    { ItemType.Additional, "ADDITIONAL" },
                    { ItemType.Container, "CONTAINER" },
                    { ItemType.ContainerDeposit, "CONTAINER_DEPOSIT" },
                    { ItemType.Deposit, "DEPOSIT" },
                    { ItemType.Regular, "REGULAR" }
                });

            Mapper.RegisterDtoMapping(new EnumDtoMapper<PackagingType>
                {
                    { PackagingType.None, "NONE" },
                    { PackagingType.Multipack, "MULTIPACK" },
                    { PackagingType.Container, "CONTAINER" },
                    { PackagingType.FullContainerItem, "FULL_CONTAINER_ITEM" },
                    { PackagingType.HalfContainerDeposit, "HALF_CONTAINER_DEPOSIT" },
                    { PackagingType.HalfContainerReturnItem, "HALF_CONTAINER_RETURN_ITEM" },
                    { PackagingType.Recipient, "RECIPIENT" },
                    { PackagingType.Recommended, "RECOMMENDED" },
                    { PackagingType.Undefined, "UNDEFINED" }
                });

            Mapper.RegisterDtoMapping(new EnumDtoMapper<ItemReferenceType>
                {
                    { ItemReferenceType.None, "NONE" },
                    { ItemReferenceType.Id, "ID" },
                    { ItemReferenceType.Identity, "IDENTITY" }
                });

            Mapper.RegisterDtoMapping(new EnumDtoMapper<ItemDescriptionType>()
                {
                    { ItemDescriptionType.Default, "DEFAULT" },
                    { ItemDescriptionType.Short, "SHORT" },
                    { ItemDescriptionType.Long, "LONG" }
                });

            Mapper.RegisterDtoMapping(new EnumDtoMapper<TicketResult>
                {
                    { TicketResult.InvalidPackaging, "INVALID_PACKAGING" },
                    { TicketResult.InvalidQuantity, "INVALID_QUANTITY" },
                    { TicketResult.ItemNotFound, "ITEM_NOT_FOUND" },
                    { TicketResult.ItemOverdue, "ITEM_OVERDUE" },
                    { TicketResult.MultiplicationNotAllowed, "MULTIPLICATION_NOT_ALLOWED" },
                    { TicketResult.NoItemBarcode, "NO_ITEM_BARCODE" },
                    { TicketResult.PackagingRequired, "PACKAGING_REQUIRED" },
                    { TicketResult.RemovalNotAllowed, "REMOVAL_NOT_ALLOWED" },
                    { TicketResult.ScanningNotAllowed, "SCANNING_NOT_ALLOWED" },
                    { TicketResult.ServiceUnavailable, "SERVICE_UNAVAILABLE" },
                    { TicketResult.Success, "SUCCESS" },
                    { TicketResult.SynchronizationFailed, "SYNCHRONIZATION_FAILED" },
                    { TicketResult.SynchronizationRequired, "SYNCHRONIZATION_REQUIRED" },
                    { TicketResult.TicketNotFound, "TICKET_NOT_FOUND" },
                    { TicketResult.UniqueGroupAlreadyScanned, "UNIQUE_GROUP_ALREADY_SCANNED" },
                    { TicketResult.UniqueItemAlreadyScanned, "UNIQUE_ITEM_ALREADY_SCANNED" },
                    { TicketResult.Cancelled, "CANCELLED" },
                    { TicketResult.AddedByUserHandle, "ADDED_BY_USER_HANDLE" },
                    { TicketResult.AlphanumericGsBarcodeNotPresent, "ALPHANUMERIC_GS_BARCODE_NOT_PRESENT" },
                    { TicketResult.CampaignNotApplicable, "CAMPAIGN_NOT_APPLICABLE" },
                    { TicketResult.CouponAlreadyActivated, "COUPON_ALREADY_ACTIVATED" },
                    { TicketResult.CouponAlreadyUsed, "COUPON_ALREADY_USED" },
                    { TicketResult.CouponBlacklisted, "COUPON_BLACKLISTED" },
                    { TicketResult.CrmCampaignIdNotPresentError, "CRM_CAMPAIGN_ID_NOT_PRESENT_ERROR" },
                    { TicketResult.DayNotValidForCoupon, "DAY_NOT_VALID_FOR_COUPON" },
                    { TicketResult.DeactivationError, "DEACTIVATION_ERROR" },
                    { TicketResult.EwalletApplicationError, "EWALLET_APPLICATION_ERROR" },
                    { TicketResult.ExcludedByProductMark, "EXCLUDED_BY_PRODUCT_MARK" },
                    { TicketResult.ExclusionByHandle, "EXCLUSION_BY_HANDLE" },
                    { TicketResult.GenericCampaignError, "GENERIC_CAMPAIGN_ERROR" },
                    { TicketResult.GlutenFree, "GLUTEN_FREE" },
                    { TicketResult.ItemInBasket, "ITEM_IN_BASKET" },
                    { TicketResult.ItemMultiple, "ITEM_MULTIPLE" },
                    { TicketResult.ItemOnSale, "ITEM_ON_SALE" },
                    { TicketResult.RecallInvalidCode, "RECALL_INVALID_CODE" },
                    { TicketResult.RecallNoRetail, "RECALL_NO_RETAIL" },
                    { TicketResult.RecallOutOfRetail, "RECALL_OUT_OF_RETAIL" },
                    { TicketResult.RejectedItem, "REJECTED_ITEM" },
                    { TicketResult.ScanEntryIsAlreadyDeactivated, "SCAN_ENTRY_IS_ALREADY_DEACTIVATED" },
                    { TicketResult.SecondHandset, "SECOND_HANDSET" },
                    { TicketResult.StringsPositionMoreThanTicketSize, "STRINGS_POSITION_MORE_THAN_TICKET_SIZE" },
                    { TicketResult.UnknownCoupon, "UNKNOWN_COUPON" },
                    { TicketResult.UnmatchedItem, "UNMATCHED_ITEM" },
                    { TicketResult.VegetarianFriendly, "VEGETARIAN_FRIENDLY" },
                    { TicketResult.WeightItemNegative, "WEIGHT_ITEM_NEGATIVE" },
                    { TicketResult.WorkingTicketCampaignAlreadyUsedError, "WORKING_TICKET_CAMPAIGN_ALREADY_USED_ERROR" },
                    { TicketResult.WorkingTicketCampaignListSaturatedError, "WORKING_TICKET_CAMPAIGN_LIST_SATURATED_ERROR" }
                });

            Mapper.RegisterDtoMapping(new AdditionalInformationMapping());
        }

        #region Mappings

        /// <summary>
        ///     Implementation of the <see cref="IDtoMapping{TModel,TDto}"/> interface for the <see cref="ActivatedPromotion"/> class.
        /// </summary>
        private sealed class ActivatedPromotionMapping : IDtoMapping<ActivatedPromotion, ActivatedPromotionDTO>
        {
            /// <summary>
            ///     Maps an <see cref="ActivatedPromotion"/> to the corresponding <see cref="ActivatedPromotionDTO"/>instance.
            /// </summary>
            /// <param name="model">
            ///     The domain model instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="ActivatedPromotionDTO"/> instance.
            /// </returns>
            public ActivatedPromotionDTO MapToDto(ActivatedPromotion model, DtoMapper mapper)
            {
                ActivatedPromotionDTO dto = new ActivatedPromotionDTO();

                var activationTokens = new string[model.ActivationTokens.Count];

                model.ActivationTokens.CopyTo(activationTokens, 0);

                dto.ActivationTokens = activationTokens;
                dto.Count = model.Count;
                dto.Discount = model.Discount;
                dto.Points = model.Points;
                dto.Promotion = mapper.MapToDto<Promotion, PromotionDTO>(model.Promotion);

                return dto;
            }

            /// <summary>
            ///     Maps an <see cref="ActivatedPromotionDTO"/> to the corresponding <see cref="ActivatedPromotion"/> instance.
            /// </summary>
            /// <param name="dto">
            ///     The DTO instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="ActivatedPromotion"/> instance.
            /// </returns>
            public ActivatedPromotion MapToModel(ActivatedPromotionDTO dto, DtoMapper mapper)
            {
                return new ActivatedPromotion(
                    mapper.MapToModel<Promotion, PromotionDTO>(dto.Promotion),
                    dto.Count,
                    dto.Discount,
                    dto.Points,
                    dto.ActivationTokens);
            }
        }

        /// <summary>
        ///     Implementation of the <see cref="IDtoMapping{TModel,TDto}"/> interface for the <see cref="ScanEntry"/> class.
        /// </summary>
        private sealed class ScanEntryMapping : IDtoMapping<ScanEntry, ScanEntryDTO>
        {
            /// <summary>
            ///     Maps an <see cref="ScanEntry"/> to the corresponding <see cref="ScanEntryDTO"/>instance.
            /// </summary>
            /// <param name="model">
            ///     The domain model instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="ScanEntryDTO"/> instance.
            /// </returns>
            public ScanEntryDTO MapToDto(ScanEntry model, DtoMapper mapper)
            {
                if (model == null)
                {
                    return null;
                }

                PackagingDTO packagingDto = model.Packaging.Type == PackagingType.None
                                                   ? null
                                                   : mapper.MapToDto<Packaging, PackagingDTO>(model.Packaging);

                return new ScanEntryDTO
                {
                    Attributes = TicketDtoMapper.CreateAttributeDto(model.Attributes),
                    Barcode = EscapeArguments(model.Barcode.OriginalString),
                    Id = model.Id,
                    Quantity = model.Quantity,
                    Packaging = packagingDto,
                    Timestamp = mapper.MapToDto<DateTime, string>(model.Timestamp)
                };
            }

            /// <summary>
            ///     Maps an <see cref="ScanEntryDTO"/> to the corresponding <see cref="ScanEntry"/> instance.
            /// </summary>
            /// <param name="dto">
            ///     The DTO instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="ScanEntry"/> instance.
            /// </returns>
            public ScanEntry MapToModel(ScanEntryDTO dto, DtoMapper mapper)
            {
                if (dto == null)
                {
                    return null;
                }

                Packaging packaging = dto.Packaging == null ? Packaging.None : mapper.MapToModel<Packaging, PackagingDTO>(dto.Packaging);

                return new ScanEntry(
                    dto.Id,
                    mapper.MapToModel<DateTime, string>(dto.Timestamp),
                    dto.Quantity,
                    (AimBarcode)UnescapeArguments(dto.Barcode),
                    packaging,
                    TicketDtoMapper.CreateAttributeCollection(dto.Attributes));
            }

            /// <summary>
            ///     Applies a set of replacements to the specified value.
            /// </summary>
            /// <param name="value">
            ///     The value
            /// </param>
            /// <returns>
            ///     The modified value.
            /// </returns>
            private static string EscapeArguments(string value)
            {
                value = value.Replace('\u001D', '\u241D');

                value = value.Replace(ResourceStringDecoder.DecodeString(-1348426726), ResourceStringDecoder.DecodeString(-1348426750));

                return value;
            }

            /// <summary>
            ///     Reverses a set of replacements applied to the specified value.
            /// </summary>
            /// <param name="value">
            ///     The value
            /// </param>
            /// <returns>
            ///     The original value.
            /// </returns>
            private static string UnescapeArguments(string value)
            {
                value = Uri.UnescapeDataString(value);

                value = value.Replace('\u241D', '\u001D');

                return value;
            }
        }

        /// <summary>
        ///     Implementation of the <see cref="IDtoMapping{TModel,TDto}"/> interface for the <see cref="AdditionalInformation"/> class.
        /// </summary>
        private sealed class AdditionalInformationMapping : IDtoMapping<AdditionalInformation, AdditionalInformationDto>
        {
            /// <summary>
            ///     Maps an <see cref="AdditionalInformation"/> to the corresponding <see cref="AdditionalInformationDto"/>instance.
            /// </summary>
            /// <param name="model">
            ///     The domain model instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="AdditionalInformationDto"/> instance.
            /// </returns>
            public AdditionalInformationDto MapToDto(AdditionalInformation model, DtoMapper mapper)
            {
                return new AdditionalInformationDto
                {
                    AdditionalItemInfo = model.AdditionalItemInfo,
                    DetailedItemDescription = model.DetailedItemDescription,
                    NutritionalInformation = model.NutritionalInformation,
                    AllergyInformation = model.AllergyInformation
                };
            }

            /// <summary>
            ///     Maps an <see cref="AdditionalInformationDto"/> to the corresponding <see cref="AdditionalInformation"/> instance.
            /// </summary>
            /// <param name="dto">
            ///     The DTO instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="AdditionalInformation"/> instance.
            /// </returns>
            public AdditionalInformation MapToModel(AdditionalInformationDto dto, DtoMapper mapper)
            {
                return new AdditionalInformation
                    (
                    dto.AdditionalItemInfo,
                    dto.DetailedItemDescription,
                    dto.NutritionalInformation,
                    dto.AllergyInformation
                    );
            }
        }

        /// <summary>
        ///     Implementation of the <see cref="IDtoMapping{TModel,TDto}"/> interface for the <see cref="TicketMetaData"/> class.
        /// </summary>
        private sealed class TicketMetaDataMapping : IDtoMapping<TicketMetaData, TicketMetaDataDTO>
        {
            /// <summary>
            ///     Maps an <see cref="TicketMetaData"/> to the corresponding <see cref="TicketMetaDataDTO"/>instance.
            /// </summary>
            /// <param name="model">
            ///     The domain model instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="TicketMetaDataDTO"/> instance.
            /// </returns>
            public TicketMetaDataDTO MapToDto(TicketMetaData model, DtoMapper mapper)
            {
                return new TicketMetaDataDTO
                       {
                           Started = mapper.MapToDto<DateTime, string>(model.Started),
                           CustomerId = model.CustomerId,
                           StoreId = model.StoreId,
                           Language = model.Language,
                           ItemCapacity = model.ItemCapacity,
                           Attributes = TicketDtoMapper.CreateAttributeDto(model.Attributes)
                       };
            }

            /// <summary>
            ///     Maps an <see cref="TicketMetaDataDTO"/> to the corresponding <see cref="TicketMetaData"/> instance.
            /// </summary>
            /// <param name="dto">
            ///     The DTO instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="TicketMetaData"/> instance.
            /// </returns>
            public TicketMetaData MapToModel(TicketMetaDataDTO dto, DtoMapper mapper)
            {
                var metaData =  new TicketMetaData
                                (
                                    mapper.MapToModel<DateTime, string>(dto.Started),
                                    dto.CustomerId,
                                    dto.StoreId,
                                    dto.Language,
                                    TicketDtoMapper.CreateAttributeCollection(dto.Attributes)
                                );

                return metaData;
            }
        }

        /// <summary>
        ///     Implementation of the <see cref="IDtoMapping{TModel,TDto}"/> interface for the <see cref="ItemDescription"/> class.
        /// </summary>
        private sealed class ItemDescriptionMapping : IDtoMapping<ItemDescription, ItemDescriptionDTO>
        {
            /// <summary>
            ///     Maps an <see cref="ItemDescription"/> to the corresponding <see cref="ItemDescriptionDTO"/>instance.
            /// </summary>
            /// <param name="model">
            ///     The domain model instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="ItemDescriptionDTO"/> instance.
            /// </returns>
            public ItemDescriptionDTO MapToDto(ItemDescription model, DtoMapper mapper)
            {
                return new ItemDescriptionDTO
                       {
                           Type = mapper.MapToDto<ItemDescriptionType, string>(model.Type),
                           Language = model.Language,
                           Description = model.Description
                       };
            }

            /// <summary>
            ///     Maps an <see cref="ItemDescriptionDTO"/> to the corresponding <see cref="ItemDescription"/> instance.
            /// </summary>
            /// <param name="dto">
            ///     The DTO instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="ItemDescription"/> instance.
            /// </returns>
            public ItemDescription MapToModel(ItemDescriptionDTO dto, DtoMapper mapper)
            {
                return new ItemDescription
                       (
                           mapper.MapToModel<ItemDescriptionType, string>(dto.Type),
                           dto.Language,
                           dto.Description
                       );
            }
        }

        /// <summary>
        ///     Implementation of the <see cref="IDtoMapping{TModel,TDto}"/> interface for the <see cref="Packaging"/> class.
        /// </summary>
        private sealed class PackagingMapping : IDtoMapping<Packaging, PackagingDTO>
        {
            /// <summary>
            ///     Maps an <see cref="Packaging"/> to the corresponding <see cref="PackagingDTO"/>instance.
            /// </summary>
            /// <param name="model">
            ///     The domain model instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="PackagingDTO"/> instance.
            /// </returns>
            public PackagingDTO MapToDto(Packaging model, DtoMapper mapper)
            {
                if (model == Packaging.None)
                {
                    return null;
                }

                return new PackagingDTO
                       {
                           Type = mapper.MapToDto<PackagingType, string>(model.Type),
                           Capacity = model.Capacity,
                           ContainerReference = mapper.MapToDto<ItemReference, ItemReferenceDTO>(model.ContainerReference),
                           ContainerDescriptions = MapItemDescriptions(model.ContainerDescriptions, mapper)
                       };
            }

            /// <summary>
            ///     Maps an <see cref="PackagingDTO"/> to the corresponding <see cref="Packaging"/> instance.
            /// </summary>
            /// <param name="dto">
            ///     The DTO instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="Packaging"/> instance.
            /// </returns>
            public Packaging MapToModel(PackagingDTO dto, DtoMapper mapper)
            {
                if (dto == null)
                {
                    return Packaging.None;
                }

                return new Packaging
                       (
                           mapper.MapToModel<PackagingType, string>(dto.Type),
                           dto.Capacity,
                           mapper.MapToModel<ItemReference, ItemReferenceDTO>(dto.ContainerReference),
                           MapItemDescriptions(dto.ContainerDescriptions, mapper)
                       );
            }
        }

        /// <summary>
        ///     Implementation of the <see cref="IDtoMapping{TModel,TDto}"/> interface for the <see cref="ItemReference"/> class.
        /// </summary>
        private sealed class ItemReferenceMapping : IDtoMapping<ItemReference, ItemReferenceDTO>
        {
            /// <summary>
            ///     Maps an <see cref="ItemReference"/> to the corresponding <see cref="ItemReferenceDTO"/>instance.
            /// </summary>
            /// <param name="model">
            ///     The domain model instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="ItemReferenceDTO"/> instance.
            /// </returns>
            public ItemReferenceDTO MapToDto(ItemReference model, DtoMapper mapper)
            {
                if (model == ItemReference.None)
                {
                    return null;
                }

                return new ItemReferenceDTO
                       {
                           Type = mapper.MapToDto<ItemReferenceType, string>(model.Type),
                           Value = model.Value
                       };
            }

            /// <summary>
            ///     Maps an <see cref="ItemReferenceDTO"/> to the corresponding <see cref="ItemReference"/> instance.
            /// </summary>
            /// <param name="dto">
            ///     The DTO instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="ItemReference"/> instance.
            /// </returns>
            public ItemReference MapToModel(ItemReferenceDTO dto, DtoMapper mapper)
            {
                if (dto == null)
                {
                    return ItemReference.None;
                }

                return new ItemReference(mapper.MapToModel<ItemReferenceType, string>(dto.Type), dto.Value);
            }
        }

        /// <summary>
        ///     Implementation of the <see cref="IDtoMapping{TModel,TDto}"/> interface for the <see cref="Price"/> class.
        /// </summary>
        private sealed class PriceMapping : IDtoMapping<Price, PriceDTO>
        {
            /// <summary>
            ///     Maps an <see cref="Price"/> to the corresponding <see cref="PriceDTO"/>instance.
            /// </summary>
            /// <param name="model">
            ///     The domain model instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="PriceDTO"/> instance.
            /// </returns>
            public PriceDTO MapToDto(Price model, DtoMapper mapper)
            {
                return new PriceDTO
                       {
                           Deposit = model.Deposit,
                           GrossPrice = model.GrossPrice,
                           ItemDiscount = model.ItemDiscount,
                           ItemPoints = model.ItemPoints,
                           LiquidationDiscount = model.LiquidationDiscount,
                           NetPrice = model.NetPrice,
                           PromotionDiscount = model.PromotionDiscount,
                           PromotionPoints = model.PromotionPoints
                       };
            }

            /// <summary>
            ///     Maps an <see cref="PriceDTO"/> to the corresponding <see cref="Price"/> instance.
            /// </summary>
            /// <param name="dto">
            ///     The DTO instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="Price"/> instance.
            /// </returns>
            public Price MapToModel(PriceDTO dto, DtoMapper mapper)
            {
                return new Price(
                    dto.GrossPrice,
                    dto.Deposit,
                    dto.NetPrice,
                    dto.ItemDiscount,
                    dto.LiquidationDiscount,
                    dto.PromotionDiscount,
                    dto.ItemPoints,
                    dto.PromotionPoints);
            }
        }

        /// <summary>
        ///     Implementation of the <see cref="IDtoMapping{TModel,TDto}"/> interface for the <see cref="Promotion"/> class.
        /// </summary>
        private sealed class PromotionMapping : IDtoMapping<Promotion, PromotionDTO>
        {
            /// <summary>
            ///     Maps an <see cref="Promotion"/> to the corresponding <see cref="PromotionDTO"/>instance.
            /// </summary>
            /// <param name="model">
            ///     The domain model instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="PromotionDTO"/> instance.
            /// </returns>
            public PromotionDTO MapToDto(Promotion model, DtoMapper mapper)
            {
                return new PromotionDTO
                       {
                           Attributes = TicketDtoMapper.CreateAttributeDto(model.Attributes),
                           Id = model.Id,
                           LongDescription = model.LongDescription,
                           ShortDescription = model.ShortDescription
                       };
            }

            /// <summary>
            ///     Maps an <see cref="PromotionDTO"/> to the corresponding <see cref="Promotion"/> instance.
            /// </summary>
            /// <param name="dto">
            ///     The DTO instance to convert.
            /// </param>
            /// <param name="mapper">
            ///     The mapper used for sub-mappings.
            /// </param>
            /// <returns>
            ///     The <see cref="Promotion"/> instance.
            /// </returns>
            public Promotion MapToModel(PromotionDTO dto, DtoMapper mapper)
            {
                return new Promotion(
                    dto.Id,
                    dto.ShortDescription,
                    dto.LongDescription,
                    TicketDtoMapper.CreateAttributeCollection(dto.Attributes));
            }
        }
        #endregion

        #endregion

        #region TicketResultDTO Creation

        /// <summary>
        ///     Converts the model variables <paramref name="model"/> and <paramref name="ticketDto"/> to a <see cref="TicketResultDTO"/>.
        /// </summary>
        /// <param name="model">
        ///     The model representation of a result, this will be converted to <see cref="TicketResultDTO.Result"/>.
        /// </param>
        /// <param name="ticketDto">
        ///     The model representation of a ticket.
        /// </param>
        /// <returns>
        ///     The respective <see cref="TicketResultDTO"/>.
        /// </returns>
        public static TicketResultDTO CreateTicketResultDto(TicketResult model, TicketDTO ticketDto)
        {
            return new TicketResultDTO { Result = Mapper.MapToDto<TicketResult, string>(model), Ticket = ticketDto };
        }

        /// <summary>
        ///     Converts the model variables <paramref name="model"/> and <paramref name="ticketDto"/> to a <see cref="TicketResultDTO"/>.
        /// </summary>
        /// <param name="model">
        ///     The model representation of a result, this will be converted to <see cref="TicketResultDTO.Result"/>.
        /// </param>
        /// <param name="ticketDto">
        ///     The model representation of a ticket.
        /// </param>
        /// <param name="ticketInterfaceVersion">
        ///     The version of the ticket interface.
        /// </param>
        /// <returns>
        ///     The respective <see cref="TicketResultDTO"/>.
        /// </returns>
        public static TicketResultDTO CreateTicketResultDto(TicketResult model, TicketDTO ticketDto, int ticketInterfaceVersion)
        {
            return new TicketResultDTO { Result = Mapper.MapToDto<TicketResult, string>(model), Ticket = ticketDto, TicketInterfaceVersion = ticketInterfaceVersion };
        }

        /// <summary>
        ///     Converts the <see cref="TicketResultDTO"/> object <paramref name="dto"/> to a model represenation of the results it contains.
        /// </summary>
        /// <param name="dto">
        ///     The object <see cref="TicketResultDTO"/> to convert to it's model representation.
        /// </param>
        /// <param name="ticketDto">
        ///     The <see cref="TicketDTO"/> that will be returned as a part of the initial result object.
        /// </param>
        /// <returns>
        ///     The result and the information necessary to retrieve the affected or resulting ticket contained in
        ///     <paramref name="dto"/>.
        /// </returns>
        public static TicketResult CreateTicketResult(TicketResultDTO dto, out TicketDTO ticketDto)
        {
            ticketDto = dto.Ticket;
            return Mapper.MapToModel<TicketResult, string>(dto.Result);
        }

        /// <summary>
        ///     Converts the <see cref="TicketResultDTO"/> object <paramref name="dto"/> to a model represenation of the results it contains.
        /// </summary>
        /// <param name="dto">
        ///     The object <see cref="TicketResultDTO"/> to convert to it's model representation.
        /// </param>
        /// <param name="ticketDto">
        ///     The <see cref="TicketDTO"/> that will be returned as a part of the initial result object.
        /// </param>
        /// <param name="ticketInterfaceVersion">
        ///     The version of the ticket interface contained in <paramref name="dto"/>.
        /// </param>
        /// <returns>
        ///     The result and the information necessary to retrieve the affected or resulting ticket contained in
        ///     <paramref name="dto"/>.
        /// </returns>
        public static TicketResult CreateTicketResult(TicketResultDTO dto, out TicketDTO ticketDto, out int ticketInterfaceVersion)
        {
            ticketDto = dto.Ticket;
            ticketInterfaceVersion = dto.TicketInterfaceVersion;
            return Mapper.MapToModel<TicketResult, string>(dto.Result);
        }
        #endregion

        #region TicketResponseDTO Creation

        /// <summary>
        ///     Converts the model variables <paramref name="model"/> and <paramref name="ticketDto"/> to a <see cref="TicketResponseDTO"/>.
        /// </summary>
        /// <param name="model">
        ///     The model representation of a response.
        /// </param>
        /// <param name="ticketDto">
        ///     The model representation of a ticket.
        /// </param>
        /// <returns>
        ///     The respective <see cref="TicketResponseDTO"/>.
        /// </returns>
        public static TicketResponseDTO CreateTicketResponseDTO(
            TicketResponse model,
            TicketDTO ticketDto)
        {
            return new TicketResponseDTO
                   {
                       AvaliablePackagings =
                           Mapper.MapToDto<Packaging, PackagingDTO>(model.AvailablePackagings, true),
                       Result = Mapper.MapToDto<TicketResult, string>(model.Result),
                       ScanEntry = Mapper.MapToDto<ScanEntry, ScanEntryDTO>(model.ScanEntry),
                       Ticket = ticketDto,
                       AdditionalInformation =
                           Mapper.MapToDto<AdditionalInformation, AdditionalInformationDto>(model.AdditionalInfo)
                   };
        }

        /// <summary>
        ///     Converts the <see cref="TicketResponseDTO"/> object <paramref name="dto"/> to a model represenation of the results it contains.
        /// </summary>
        /// <param name="dto">
        ///     The object <see cref="TicketResponseDTO"/> to convert to it's model representation.
        /// </param>
        /// <param name="ticketDto">
        ///     The <see cref="TicketDTO"/> that will be returned as a part of the response object.
        /// </param>
        /// <returns>
        ///     The response and the information necessary to retrieve the affected or resulting ticket contained in
        ///     <paramref name="dto"/>.
        /// </returns>
        public static TicketResponse CreateTicketResponse(TicketResponseDTO dto, out TicketDTO ticketDto)
        {
            ticketDto = dto.Ticket;

            return new TicketResponse(
                Mapper.MapToModel<TicketResult, string>(dto.Result),
                Mapper.MapToModel<ScanEntry, ScanEntryDTO>(dto.ScanEntry),
                Mapper.MapToModel<Packaging, PackagingDTO>(dto.AvaliablePackagings, true),
                Mapper.MapToModel<AdditionalInformation, AdditionalInformationDto>(dto.AdditionalInformation));
        }
        #endregion

        #region Attributes Creation

        /// <summary>
        ///     Converts the <see cref="ReadOnlyAttributeCollection"/> object <paramref name="model"/> to a DTO
        ///     representation, e.g. an instance of <see cref="AttributeDTO"/>.
        /// </summary>
        /// <param name="model">
        ///     The Attributes to convert.
        /// </param>
        /// <returns>
        ///     A DTO representation of the provided <paramref name="model"/>.
        /// </returns>
        public static AttributeDTO[] CreateAttributeDto(ReadOnlyAttributeCollection model)
        {
            if (model.Count == 0)
            {
                return null;
            }

            var attributes = new List<AttributeDTO>(model.Count);
            foreach (var pair in model)
            {
                foreach (string value in pair.Value)
                {
                    attributes.Add(new AttributeDTO { Name = pair.Key, Value = value });
                }
            }

            return attributes.ToArray();
        }

        /// <summary>
        ///     Converts the <see cref="AttributeDTO"/> object <paramref name="dto"/> to a model representation, e.g.
        ///     an instance of <see cref="ReadOnlyAttributeCollection"/>.
        /// </summary>
        /// <param name="dto">
        ///     The DTO representation to convert.
        /// </param>
        /// <returns>
        ///     A object representation of the provided <paramref name="dto"/>.
        /// </returns>
        public static ReadOnlyAttributeCollection CreateAttributeCollection(AttributeDTO[] dto)
        {
            if (dto == null)
            {
                return new ReadOnlyAttributeCollection();
            }

            var attributeCollection = new AttributeCollection();
            foreach (var attributeDto in dto)
            {
                attributeCollection[attributeDto.Name].Add(attributeDto.Value);
            }

            return attributeCollection;
        }
        #endregion

        #region Packaging Creation

        /// <summary>
        ///     Converts the <see cref="Packaging"/> object <paramref name="model"/> to its DTO representation.
        /// </summary>
        /// <param name="model">
        ///     The object <see cref="Packaging"/> to convert to it's DTO representation.
        /// </param>
        /// <returns>
        ///     A DTO representation of the provided <paramref name="model"/>.
        /// </returns>
        public static PackagingDTO CreatePackagingDto(Packaging model)
        {
            return Mapper.MapToDto<Packaging, PackagingDTO>(model);
        }

        /// <summary>
        ///     Converts the <see cref="PackagingDTO"/> object <paramref name="dto"/> to a model represenation of the results it contains.
        /// </summary>
        /// <param name="dto">
        ///     The object <see cref="PackagingDTO"/> to convert to it's model representation.
        /// </param>
        /// <returns>
        ///     The model representation of the provided <paramref name="dto"/>.
        /// </returns>
        public static Packaging CreatePackaging(PackagingDTO dto)
        {
            return Mapper.MapToModel<Packaging, PackagingDTO>(dto);
        }

        #endregion

        #region TicketDTO Creation

        /// <summary>
        /// Creates a new TicketDTO from the provided model.
        /// </summary>
        /// <param name="model">
        /// The model to create the DTO from.
        /// </param>
        /// <returns>
        /// A DTO containing the most essential parts of the provided model.
        /// </returns>
        public static TicketDTO SerializeStatelessData(TicketData model)
        {

            var itemDtos = new List<ItemDTO>(model.Items.Count);
            foreach (Item item in model.Items)
            {
                itemDtos.Add(CreateItemDto(item));
            }

            return new TicketDTO
                   {
                       Id = model.Id,
                       Version = model.Version,
                       Attributes = CreateAttributeDto(model.Attributes),
                       ActivatedTicketPromotions = Mapper.MapToDto<ActivatedPromotion, ActivatedPromotionDTO>(model.ActivatedTicketPromotions, true),
                       MetaData = Mapper.MapToDto<TicketMetaData, TicketMetaDataDTO>(model.MetaData),
                       ScanEntries = Mapper.MapToDto<ScanEntry, ScanEntryDTO>(model.Entries, true),
                       RemovedEntries = Mapper.MapToDto<ScanEntry, ScanEntryDTO>(model.RemovedEntries, true),
                       Items = itemDtos.ToArray()
                   };
        }

        /// <summary>
        /// Converts the provided <paramref name="model"/> to a TicketDTO version of it that can be sent in a request.
        /// </summary>
        /// <param name="model">
        /// A mdoel to convert.
        /// </param>
        /// <returns>
        /// A deep copy of the provided <paramref name="model"/>.
        /// </returns>
        public static TicketDTO SerializeRequestData(TicketData model)
        {
            var dto = SerializeStatelessData(model);
            dto.Tags = model.GetTags();

            return dto;
        }

        /// <summary>
        /// Converts the provided <paramref name="model"/> to a TicketDTO version of it that can be sent in a request.
        /// </summary>
        /// <param name="model">
        /// A mdoel to convert.
        /// </param>
        /// <param name="processor">
        /// The processor used for serializing the state of the model with.
        /// </param>
        /// <returns>
        /// A deep copy of the provided <paramref name="model"/>.
        /// </returns>
        public static TicketDTO SerializeRequestData(TicketData model, ITicketProcessor processor)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            if (processor == null)
            {
                throw new ArgumentNullException("processor");
            }

            var dto = SerializeStatelessData(model);
            dto.Tags =
                AppendTag(
                    model.GetTags(),
                    processor.SerializeState(model.MetaData, model.State));

            return dto;
        }

        /// <summary>
        /// Converts the provided <paramref name="model"/> to a TicketDTO version of it that can be sent as response.
        /// </summary>
        /// <param name="model">
        /// A mdoel to convert.
        /// </param>
        /// <param name="processor">
        /// The processor used for serializing the state.
        /// </param>
        /// <returns>
        /// A deep copy of the provided <paramref name="model"/>.
        /// </returns>
        public static TicketDTO SerializeResponseData(TicketData model, ITicketProcessor processor)
        {
            var dto = SerializeStatelessData(model);
            dto.Tags =
                AppendTag(
                    model.GetTags(),
                    processor.SerializeState(model.MetaData, model.State));

            return dto;
        }
        #endregion

        #region TicketDTO Deserialization

        public static TicketData DeserializeRequestData(TicketDTO dto, ITicketProcessor processor)
        {
            // Temporarily store all scan entries in a look-up collection.
            ScanEntry[] scanEntries = Mapper.MapToModel<ScanEntry, ScanEntryDTO>(dto.ScanEntries, true);
            var scanEntryCollection = new Dictionary<string, ScanEntry>(StringComparer.Ordinal);
            foreach (ScanEntry scanEntry in scanEntries)
            {
                scanEntryCollection[scanEntry.Id] = scanEntry;
            }

            // Create the items
            var items = new List<Item>(scanEntries.Length);
            foreach (var itemDto in dto.Items)
            {
                ScanEntry entry;
                if (itemDto.ScanEntryId == null || !scanEntryCollection.TryGetValue(itemDto.ScanEntryId, out entry))
                {
                    entry = null;
                }

                items.Add(CreateItem(itemDto, entry));
            }

            TicketMetaData metaData = Mapper.MapToModel<TicketMetaData, TicketMetaDataDTO>(dto.MetaData);
            byte[] bytes;
            SplitTags(dto.Tags, out bytes);

            var state = bytes != null ? processor.DeserializeState(metaData, bytes) : null;

            return new TicketData(
                dto.Id,
                dto.Version,
                metaData,
                scanEntries,
                Mapper.MapToModel<ScanEntry, ScanEntryDTO>(dto.RemovedEntries, true),
                items,
                Mapper.MapToModel<ActivatedPromotion, ActivatedPromotionDTO>(dto.ActivatedTicketPromotions, true),
                CreateAttributeCollection(dto.Attributes),
                state,
                dto.Tags);
        }

        /// <summary>
        /// Converts the provided <paramref name="dto"/> to a ticket model version of it that can be sent as
        /// response.
        /// </summary>
        /// <param name="dto">
        /// A mdoel to convert.
        /// </param>
        /// <returns>
        /// A deep copy of the provided <paramref name="dto"/>.
        /// </returns>
        public static TicketData DeserializeResponseData(TicketDTO dto)
        {
            return DeserializeResponseData(dto, null);
        }

        /// <summary>
        /// Converts the provided <paramref name="dto"/> to a ticket model version of it that can be sent as
        /// response.
        /// </summary>
        /// <param name="dto">
        /// A mdoel to convert.
        /// </param>
        /// <param name="state">
        /// The state to attach to the model.
        /// </param>
        /// <returns>
        /// A deep copy of the provided <paramref name="dto"/>, containing the provided <paramref name="state"/>.
        /// </returns>
        public static TicketData DeserializeResponseData(TicketDTO dto, object state)
        {
            // Temporarily store all scan entries in a look-up collection.
            ScanEntry[] scanEntries = Mapper.MapToModel<ScanEntry, ScanEntryDTO>(dto.ScanEntries, true);
            var scanEntryCollection = new Dictionary<string, ScanEntry>(StringComparer.Ordinal);
            foreach (ScanEntry scanEntry in scanEntries)
            {
                scanEntryCollection[scanEntry.Id] = scanEntry;
            }

            // Create the items
            var items = new List<Item>(scanEntries.Length);
            foreach (var itemDto in dto.Items)
            {
                items.Add(CreateItem(itemDto, scanEntryCollection[itemDto.ScanEntryId]));
            }

            TicketMetaData metaData = Mapper.MapToModel<TicketMetaData, TicketMetaDataDTO>(dto.MetaData);
            return new TicketData(
                dto.Id,
                dto.Version,
                metaData,
                scanEntries,
                Mapper.MapToModel<ScanEntry, ScanEntryDTO>(dto.RemovedEntries, true),
                items,
                Mapper.MapToModel<ActivatedPromotion, ActivatedPromotionDTO>(dto.ActivatedTicketPromotions, true),
                CreateAttributeCollection(dto.Attributes),
                state,
                dto.Tags);
        }

        #endregion

        #region Scan Entry Creation

        /// <summary>
        ///     Converts the model variable <paramref name="entry"/> to a <see cref="ScanEntryDTO"/>.
        /// </summary>
        /// <param name="entry">
        ///     The scanned collection of feature.
        /// </param>
        /// <returns>
        ///     The respective <see cref="ScanEntryDTO"/>.
        /// </returns>
        public static ScanEntryDTO CreateScanEntryDTO(ScanEntry entry)
        {
            return Mapper.MapToDto<ScanEntry, ScanEntryDTO>(entry);
        }

        /// <summary>
        ///     Converts the <see cref="ScanEntryDTO"/> object <paramref name="dto"/> to a model represenation of
        ///     the results it contains.
        /// </summary>
        /// <param name="dto">
        ///     The object <see cref="ScanEntryDTO"/> to convert to it's model representation.
        /// </param>
        /// <returns>
        ///     The scanned collection of feature.
        /// </returns>
        public static ScanEntry CreateScanEntry(ScanEntryDTO dto)
        {
            return Mapper.MapToModel<ScanEntry, ScanEntryDTO>(dto);
        }

        #region Tags

        /// <summary>
        /// Appends a tag with the provided <paramref name="data"/> to the provided <paramref name="tags"/>.
        /// </summary>
        /// <param name="tags">
        /// The collection of tags or <c>null</c>.
        /// </param>
        /// <param name="data">
        /// The binary data to add as a tag.
        /// </param>
        /// <returns>
        /// The tags with the tag containing the provided <paramref name="data"/> appened to it.
        /// </returns>
        private static string[] AppendTag(string[] tags, byte[] data)
        {
            if (tags == null)
            {
                return new[] { Convert.ToBase64String(data ?? new byte[0]) };
            }

            var newTags = new string[tags.Length + 1];
            Array.Copy(tags, 0, newTags, 0, tags.Length);
            newTags[tags.Length] = Convert.ToBase64String(data ?? new byte[0]);

            return newTags;
        }

        /// <summary>
        /// Splits the last tag off the provided <paramref name="tags"/> and decodes it as binary data.
        /// </summary>
        /// <param name="tags">
        /// The collection of tags to split.
        /// </param>
        /// <param name="data">
        /// When this method returns, contains the decoded data of the last tag, or <c>null</c> if there are no tags.
        /// </param>
        /// <returns>
        /// The original tags minus the last tag.
        /// </returns>
        private static string[] SplitTags(string[] tags, out byte[] data)
        {
            if (tags == null || tags.Length == 0)
            {
                data = null; 
                return tags;
            }

            var newTags = new string[tags.Length - 1];
            Array.Copy(tags, 0, newTags, 0, newTags.Length);
            data = Convert.FromBase64String(tags[newTags.Length]);

            return newTags;
        }

        #endregion

        #region TicketMetaData Creation

        /// <summary>
        ///     Converts the model variables <paramref name="trip"/> to a <see cref="TicketMetaDataDTO"/>.
        /// </summary>
        /// <param name="trip">
        ///     The general informational data about a shopping trip.
        /// </param>
        /// <returns>
        ///     The respective <see cref="TicketMetaDataDTO"/>.
        /// </returns>
        public static TicketMetaDataDTO CreateShoppingTripDto(TicketMetaData trip)
        {
            return Mapper.MapToDto<TicketMetaData, TicketMetaDataDTO>(trip);
        }

        /// <summary>
        ///     Converts the <see cref="TicketMetaDataDTO"/> object <paramref name="dto"/> to a model represenation
        ///     of the results it contains.
        /// </summary>
        /// <param name="dto">
        ///     The object <see cref="TicketMetaDataDTO"/> to convert to it's model representation.
        /// </param>
        /// <returns>
        ///     The general informational data about a shopping trip.
        /// </returns>
        public static TicketMetaData CreateShoppingTrip(TicketMetaDataDTO dto)
        {
            return Mapper.MapToModel<TicketMetaData, TicketMetaDataDTO>(dto);
        }

        #endregion



        #region Item Creation
        

        /// <summary>
        ///     Converts the model variables <paramref name="item"/> to a <see cref="ItemDTO"/>.
        /// </summary>
        /// <param name="item">
        ///     The informational data about an scanned entry.
        /// </param>
        /// <returns>
        ///     The respective <see cref="ItemDTO"/>.
        /// </returns>
        public static ItemDTO CreateItemDto(Item item)
        {
            if (item == null)
            {
                return null;
            }
            return new ItemDTO
                   {
                       ActivatedPromotions = Mapper.MapToDto<ActivatedPromotion, ActivatedPromotionDTO>(item.ActivatedPromotions, true),
                       Attributes = CreateAttributeDto(item.Attributes),
                       AvailablePromotions = Mapper.MapToDto<Promotion, PromotionDTO>(item.AvailablePromotions, true),
                       Department = item.Department,
                       Deposit = CreateItemDto(item.Deposit),
                       Id = item.Id,
                       ProductId = item.ProductId,
                       Identity = item.Identity,
                       ItemType = Mapper.MapToDto<ItemType, string>(item.ItemType),
                       LongDescription = item.LongDescription,
                       Price = Mapper.MapToDto<Price, PriceDTO>(item.Price),
                       ScanEntryId = item.ScanEntry != null ? item.ScanEntry.Id : null,
                       ShortDescription = item.ShortDescription,
                       UnitPrice = item.UnitPrice,
                       IsDistinctItem = item.IsDistinctItem
                   };
        }

        /// <summary>
        ///     Converts the <see cref="ItemDTO"/> object <paramref name="dto"/> to an informational data about
        ///     scanned entry. 
        /// </summary>
        /// <param name="dto">
        ///     The object <see cref="ItemDTO"/> to convert to it's model representation.
        /// </param>
        /// <param name="entry">
        ///     The <see cref="ScanEntry"/> belonging to the provided <paramref name="dto"/>.
        /// </param>
        /// <returns>
        ///     The informational data about a scanned entry.
        /// </returns>
        public static Item CreateItem(ItemDTO dto, ScanEntry entry)
        {
            if (dto == null)
            {
                return null;
            }

            return new Item(
                entry,
                Mapper.MapToModel<ItemType, string>(dto.ItemType),
                dto.Id,
                dto.ProductId,
                dto.UnitPrice,
                dto.IsDistinctItem,
                Mapper.MapToModel<Price, PriceDTO>(dto.Price),
                CreateItem(dto.Deposit, entry),
                dto.ShortDescription,
                dto.LongDescription,
                dto.Department,
                CreateAttributeCollection(dto.Attributes),
                dto.Identity,
                Mapper.MapToModel<Promotion, PromotionDTO>(dto.AvailablePromotions, true),
                Mapper.MapToModel<ActivatedPromotion, ActivatedPromotionDTO>(dto.ActivatedPromotions, true));
        }

        #endregion

        #region Promotion creation

        /// <summary>
        ///     Converts a list of activated promotions to a list of <see cref="ActivatedPromotionDTO"/>s.
        /// </summary>
        /// <param name="activatedPromotions">
        ///     A collection of <see cref="ActivatedPromotion"/> to convert to a list of <see cref="ActivatedPromotionDTO"/>.
        /// </param>
        /// <returns>
        ///     A list of <see cref="ActivatedPromotionDTO"/> mapped from the instances of <see cref="ActivatedPromotion"/>.
        /// </returns>
        public static ActivatedPromotionDTO[] CreateActivatedPromotionsDTO(IList<ActivatedPromotion> activatedPromotions)
        {
            return Mapper.MapToDto<ActivatedPromotion, ActivatedPromotionDTO>(activatedPromotions, true);
        }

        /// <summary>
        ///     Converts a list of promotions to a list of <see cref="PromotionDTO"/>s.
        /// </summary>
        /// <param name="promotions">
        ///     A collection of <see cref="Promotion"/> to convert to a list of <see cref="PromotionDTO"/>.
        /// </param>
        /// <returns>
        ///     A list of <see cref="PromotionDTO"/> mapped from the instances of <see cref="Promotion"/>.
        /// </returns>
        public static PromotionDTO[] CreatePromotionDTO(IList<Promotion> promotions)
        {
            return Mapper.MapToDto<Promotion, PromotionDTO>(promotions, true);
        }

        #endregion
    }
    #endregion
}

/*
 * The other half of TicketDtoMapper: maps the container descriptions of a packaging.
 */
using Velrenia.DTO;
using Velrenia.Selfscan.DTO;

namespace Velrenia.Selfscan.Processing
{
    public static partial class TicketDtoMapper
    {
        private static ItemDescriptionDTO[] MapItemDescriptions(ItemDescription[] descriptions, DtoMapper mapper)
        {
            return mapper.MapToDto<ItemDescription, ItemDescriptionDTO>(descriptions, true);
        }

        private static ItemDescription[] MapItemDescriptions(ItemDescriptionDTO[] descriptions, DtoMapper mapper)
        {
            return mapper.MapToModel<ItemDescription, ItemDescriptionDTO>(descriptions, true);
        }
    }
}

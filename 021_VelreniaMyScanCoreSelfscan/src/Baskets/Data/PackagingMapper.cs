/*
 * Converts packaging options between the selfscan and core models. Map reads the selfscan
 * container reference, which names the container by barcode identity or by item id, and puts its
 * value into the matching core field. ReverseMap rebuilds the reference from whichever core field
 * is set. MultipleMap puts a fixed recommended packaging entry in front whenever any packagings
 * exist. Type and description conversions go through PackagingTypeMapper and
 * ItemDescriptionMapper.
 */
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Data
{
    /// <summary>
    /// Maps Selfscan.Packaging to  Packaging and back.
    /// </summary>
    internal static class PackagingMapper
    {
        public static Packaging Map(Velrenia.Selfscan.Packaging selfscanPackaging)
        {
            ParameterCheck.CheckNotNull(selfscanPackaging, nameof(selfscanPackaging));

            string barcode = null;
            string itemId = null;
            // At most one of barcode and itemId is filled, chosen by reference type. None leaves
            // both null.
            switch (selfscanPackaging.ContainerReference.Type)
            {
                case Velrenia.Selfscan.ItemReferenceType.None:
                    break;
                case Velrenia.Selfscan.ItemReferenceType.Identity:
                    barcode = selfscanPackaging.ContainerReference.Value;
                    break;
                case Velrenia.Selfscan.ItemReferenceType.Id:
                    itemId = selfscanPackaging.ContainerReference.Value;
                    break;
                // Any other reference type is logged at info level and then throws
                // NotImplementedException, so each new reference type needs its own case here.
                default:
                    var errorString = $"{nameof(PackagingMapper)}:: This ContainerReference type: {selfscanPackaging.ContainerReference.Type} is not supported.";
                    Logging.LogService.Instance.Info(errorString);
                    throw new System.NotImplementedException(errorString);
            }

            var packaging = CreateBasketPackaging(barcode, itemId, selfscanPackaging);
            return packaging;
        }

        public static IReadOnlyList<Packaging> MultipleMap(IReadOnlyList<Velrenia.Selfscan.Packaging> selfscanAvailablePackagings)
        {
            ParameterCheck.CheckNotNull(selfscanAvailablePackagings, nameof(selfscanAvailablePackagings));

            var packagingResult = new List<Packaging>();

            // A non-empty input starts the result with a synthetic RecommendedPackaging entry:
            // capacity 999, a fixed barcode string, no descriptions and no item id. For example,
            // two selfscan packagings give three results, while an empty input gives an empty
            // list.
            if (selfscanAvailablePackagings.Count > 0)
            {
                var recommendedPackaging = new Packaging(PackagingType.RecommendedPackaging, 999, "1234", new List<ItemDescription>(), null);
                packagingResult.Add(recommendedPackaging);
            }

            foreach (var packaging in selfscanAvailablePackagings)
            {
                packagingResult.Add(Map(packaging));
            }
            return packagingResult;
        }

        public static Velrenia.Selfscan.Packaging ReverseMap(Packaging packaging)
        {
            ParameterCheck.CheckNotNull(packaging, nameof(packaging));
            // Convert.ToUInt16 throws OverflowException when Capacity lies outside 0 to 65535.
            var capacity = System.Convert.ToUInt16(packaging.Capacity);

            Velrenia.Selfscan.Packaging selfscanPackaging;
            // An item id takes precedence and yields an Id reference even when a barcode is also
            // set. Otherwise a non-null barcode, even an empty one, gives an Identity reference,
            // and a null barcode gives None.
            if (!string.IsNullOrEmpty(packaging.ItemId))
            {
                selfscanPackaging = new Velrenia.Selfscan.Packaging(PackagingTypeMapper.ReverseMap(packaging.Type), capacity, new Velrenia.Selfscan.ItemReference(Velrenia.Selfscan.ItemReferenceType.Id, packaging.ItemId), ItemDescriptionMapper.MultipleReverseMap(packaging.Descriptions));
            }
            else
            {
                selfscanPackaging =
                    new Velrenia.Selfscan.Packaging(PackagingTypeMapper.ReverseMap(packaging.Type), capacity, packaging.Barcode != null ? new Velrenia.Selfscan.ItemReference(Velrenia.Selfscan.ItemReferenceType.Identity, packaging.Barcode) : new Velrenia.Selfscan.ItemReference(Velrenia.Selfscan.ItemReferenceType.None, packaging.Barcode), ItemDescriptionMapper.MultipleReverseMap(packaging.Descriptions));
            }

            return selfscanPackaging;
        }


        private static Packaging CreateBasketPackaging(string barcode, string itemId, Velrenia.Selfscan.Packaging selfscanPackaging)
        {
            var packaging = new Packaging(
                PackagingTypeMapper.Map(selfscanPackaging.Type),
                selfscanPackaging.Capacity,
                barcode,
                ItemDescriptionMapper.MultipleMap(selfscanPackaging.ContainerDescriptions), itemId
                );

            return packaging;
        }
    }
}

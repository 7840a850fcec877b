/*
 * Turns a list of advertisements into table rows of two columns each. Advertisements at even
 * positions fill the left column and those at odd positions fill the right, paired in order; a
 * leftover one gets a row with an empty right column. Each row view model receives the shared UI
 * flow service and the display command. It also gets the advertisement's id, media uri and media
 * type, and, for image media only, its image bytes.
 */
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared.Helpers;
using Velrenia.MyScan.Shared.Services;
using MvvmCross;
using MvvmCross.Commands;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Velrenia.MyScan.Mobile.Converters
{
    public static class AdvertisementsToExtraItemConverter
    {
        public static ObservableCollection<ItemDetailsExtraTableItemViewModel> ConvertSourceList(IEnumerable<Advertisement> advertisements, IMvxAsyncCommand<AdvertisementArgs> displayAdvertisementCommand)
        {
            // Resolved from the MvvmCross container before the null check, so it runs even for
            // null input; the one instance is shared by every row.
            var uIFlowService = Mvx.IoCProvider.Resolve<IUIFlowService>();

            var returnList = new ObservableCollection<ItemDetailsExtraTableItemViewModel>();

            // Null input gives an empty collection rather than an exception.
            if (advertisements is null)
            {
                return returnList;
            }

            // One advertisement yields a single row whose right column stays unset.
            if (advertisements.Count() == 1)
            {
                CreateAdvertismentsRow(ref returnList, advertisements.First(), null, uIFlowService, displayAdvertisementCommand);
            }
            else
            {
                var leftColumn = advertisements.Where((item, index) => index % 2 == 0);
                var rightColumn = advertisements.Where((item, index) => index % 2 != 0);
                // Zip stops at the shorter column, so with five ads (indices 0..4) it pairs (0,1)
                // and (2,3) and leaves index 4 out.
                var todo = leftColumn.Zip(
                    rightColumn,
                    (leftColumn, rightColumn) => new
                    {
                        leftAdvertisement = leftColumn,
                        rightAdvertisement = rightColumn
                    })
                    .ToList();
                foreach (var advertisementsRow in todo)
                {
                    var leftAdvertisement = advertisementsRow.leftAdvertisement;
                    var rightAdvertisement = advertisementsRow.rightAdvertisement;
                    CreateAdvertismentsRow(ref returnList, leftAdvertisement, rightAdvertisement, uIFlowService, displayAdvertisementCommand);
                }

                // An odd count means Zip left the last advertisement unpaired, so it gets its own
                // row; for zero ads nothing is added.
                if (advertisements.Count() % 2 != 0)
                {
                    CreateAdvertismentsRow(ref returnList, advertisements.Last(), null, uIFlowService, displayAdvertisementCommand);
                }
            }
            return returnList;
        }

        private static void CreateAdvertismentsRow(ref ObservableCollection<ItemDetailsExtraTableItemViewModel> outputList, Advertisement leftColumnAdvertisement, Advertisement rightColumnAdvertisement, IUIFlowService uIFlowService,IMvxAsyncCommand<AdvertisementArgs> displayAdvertisementCommand)
        {
            // A column whose advertisement is null keeps the view model's default values.
            var result = new ItemDetailsExtraTableItemViewModel(uIFlowService);
            result.DisplayAdvertisementCommand = displayAdvertisementCommand;
            if (leftColumnAdvertisement is not null)
            {
                result.LeftColumnAdvertisementId = leftColumnAdvertisement.Id;
                result.LeftColumnImageBytes = GetAdvertisementImageByteArray(leftColumnAdvertisement.Media.Type, leftColumnAdvertisement.Media.Uri);
                result.LeftColumnMediaUri = leftColumnAdvertisement.Media.Uri;
                result.LeftColumnMediaType = leftColumnAdvertisement.Media.Type;
            }

            if (rightColumnAdvertisement is not null)
            {
                result.RightColumnAdvertisementId = rightColumnAdvertisement.Id;
                result.RightColumnImageBytes = GetAdvertisementImageByteArray(rightColumnAdvertisement.Media.Type, rightColumnAdvertisement.Media.Uri);
                result.RightColumnMediaUri = rightColumnAdvertisement.Media.Uri;
                result.RightColumnMediaType = rightColumnAdvertisement.Media.Type;
            }
            outputList.Add(result);
        }

        private static byte[] GetAdvertisementImageByteArray(AdvertisementMediaType mediaType, string advertisementMediaUri)
        {
            // Non-image media get null bytes, while their uri and type are still copied onto the
            // row.
            if (mediaType != AdvertisementMediaType.Image)
            {
                // Currently unsupported media types
                return null;
            }

            return ImageHelper.GetImageBytesFromUri(advertisementMediaUri);
        }
    }
}

/*
 * Maps two exact, case-sensitive barcode texts to diagnostic actions of
 * ISpecialBarcodeHandlerService and returns false for every other value.
 */
using MvvmCross;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;

namespace Velrenia.MyScan.Shared.Utils
{
    public class SpecialBarcodeHandler
    {
        /// <summary>
        /// Method that handles special barcodes
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns>true when the barcode is a special barcode</returns>
        public static bool Handle(string barcode)
        {
            // The service is resolved on every call, even for ordinary barcodes. A null barcode
            // falls through to the default branch.
            var specialBarcodeHandlerService = Mvx.IoCProvider.Resolve<ISpecialBarcodeHandlerService>();
            switch (barcode)
            {
                case "WriteLogcat":
                    specialBarcodeHandlerService.WriteLogcatToSdCard();
                    return true;
                case "ShowAppInfo":
                    specialBarcodeHandlerService.ShowApplicationInformation();
                    return true;
                default: return false;
            }
        }
    }
}

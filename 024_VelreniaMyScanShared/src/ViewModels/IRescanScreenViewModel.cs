/*
 * Rescan screen view model contract: a header title, an editable POS rescan barcode, preparation
 * from a RescanParamsModel, and logging.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Shared.Models;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public interface IRescanScreenViewModel : IMvxViewModel
    {
        string HeaderTitle { get; }
        string PosRescanBarcode { get; set; }
        void Prepare(RescanParamsModel parameter);

        void Log(string message);
    }
}

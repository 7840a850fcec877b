/*
 * Navigation parameter holding one public field for the POS rescan barcode string.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class RescanParamsModel
    {
        public string PosRescanBarcode;

        public RescanParamsModel(string posRescanBarcode)
        {
            PosRescanBarcode = posRescanBarcode;
        }
    }
}

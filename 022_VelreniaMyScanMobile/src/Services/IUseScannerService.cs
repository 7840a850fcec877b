/*
 * Contract for running a scan asynchronously from given instructions to a result.
 */
using System.Threading.Tasks;

namespace Velrenia.MyScan.Mobile.Services
{
    public interface IUseScannerService
    {
        Task<ScannerResult> Scan(ScannerInput input);
    }
}

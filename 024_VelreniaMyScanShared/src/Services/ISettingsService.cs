/*
 * Customer id storage. Loading returns a bool and passes the id back through an out parameter, and
 * saving comes in sync and async forms.
 */
using System.Threading.Tasks;

namespace Velrenia.MyScan.Shared.Services
{
    public interface ISettingsService
    {
        void Clear();
        bool LoadCustomerId(out string customerId);
        void SaveCustomerId(string customerId);
        Task SaveCustomerIdAsync(string customerId);

    }
}

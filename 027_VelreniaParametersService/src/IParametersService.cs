/*
 * Declares resolution of parameters into a caller-chosen type T, from either plain settings or
 * polling settings, each in a synchronous and a task-returning form.
 */
using System.Threading.Tasks;

namespace Velrenia.ParametersService
{
    public interface IParametersService
    {
        T ResolveParameters<T>(ParametersServiceSettings parametersServiceSettings);
        T ResolveParameters<T>(ParametersServicePollingSettings parametersServicePollingSettings);

        Task<T> ResolveParametersAsync<T>(ParametersServiceSettings parametersServiceSettings);
        Task<T> ResolveParametersAsync<T>(ParametersServicePollingSettings parametersServicePollingSettings);
    }
}

/*
 * Asynchronous counterpart of IStrategy, where RunAsync returns the result type, such as a Task.
 */
namespace Rest.StrategyPattern
{
    public interface IAsyncStrategy<in TWorkParameter, out TOutParameter>
    {
        TOutParameter RunAsync(TWorkParameter workParameter);
    }
}

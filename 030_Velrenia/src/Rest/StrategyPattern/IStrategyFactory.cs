/*
 * Picks a synchronous or asynchronous strategy from a condition value, and both strategies take
 * the same work parameter type.
 */
namespace Rest.StrategyPattern
{
    public interface IStrategyFactory<in TConditionParameter, in TWorkParameter, out TStrategyOutParameter, out TAsyncOutParameter>
    {
        IStrategy<TWorkParameter, TStrategyOutParameter> GetStrategy(TConditionParameter conditionParameter);
        IAsyncStrategy<TWorkParameter, TAsyncOutParameter> GetStrategyAsync(TConditionParameter conditionParameter);
    }
}

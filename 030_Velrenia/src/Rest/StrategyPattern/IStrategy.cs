/*
 * Synchronous strategy that turns one work parameter into one result.
 */
namespace Rest.StrategyPattern
{
    public interface IStrategy<in TWorkParameter, out TOutParameter>
    {
        TOutParameter Run(TWorkParameter workParameter);
    }
}

/*
 * Three interaction kinds with fixed values: None 0, Activator 1, Result 2.
 */
namespace Velrenia.Promotion.DTO
{
    public enum InteractionType
    {
        None = 0,

        Activator = 1,

        Result = 2
    }
}

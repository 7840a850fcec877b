/*
 * Three description kinds with fixed values: Default 0, Short 1, Long 2.
 */
namespace Velrenia.Promotion.DTO
{
    public enum DescriptionType
    {
        Default = 0,

        Short = 1,

        Long = 2
    }
}

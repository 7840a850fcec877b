/*
 * Nine operators numbered implicitly by position, Every 0 through None 8, so reordering them
 * renumbers them.
 */
namespace Velrenia.Promotion.DTO
{
    public enum OperatorType
    {
        Every,

        EveryOrLess,

        Equals,

        NotEquals,

        LessThan,

        GreaterThan,

        EqualsOrLessThan,

        EqualsOrGreaterThan,

        None
    }
}

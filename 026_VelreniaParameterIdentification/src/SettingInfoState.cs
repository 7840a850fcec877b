/*
 * Declares four named states, Set, Obsolete, Unspecified and Corrupt, numbered from zero.
 */
namespace Velrenia.ParameterIdentification
{
    public enum SettingInfoState
    {
        Set,

        Obsolete,

        Unspecified,

        Corrupt,
    }
}

/*
 * Client mode passed to factory overloads. RestClientSetting defaults to PureRest.
 */
namespace Velrenia.Rest.Factory
{
    public enum RestClientMode
    {
        PureRest,
        Secure

    }
}

/*
 * Three authentication modes: none, mutual HTTPS, or basic.
 */
using System.Reflection;

namespace Velrenia.MyScan.Core.Settings
{
    [Obfuscation(Exclude = true)]
    public enum AuthenticationType
    {
        None,
        MutualHttpsAuthentication,
        BasicAuthentication
    }
}

/*
 * Empty placeholder class in the age verification namespace, with no members.
 */
namespace Velrenia.MyScan.Core.AgeVerification
{
    class NamespaceDoc
    {
    }
}

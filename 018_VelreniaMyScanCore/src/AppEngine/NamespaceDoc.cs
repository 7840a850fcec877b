/*
 * Empty placeholder class for the app engine namespace, with no members.
 */
namespace Velrenia.MyScan.Core.AppEngine
{
    class NamespaceDoc
    {
    }
}

/*
 * Immutable holder for a group heading's text, set once in the constructor.
 */
using MvvmCross.UI;

namespace Velrenia.MyScan.Shared.Droid.Converters
{

    public class GroupHeader
    {
        public string GroupDescription { get; }

        public GroupHeader(string v)
        {
            GroupDescription = v;
        }
    }
}

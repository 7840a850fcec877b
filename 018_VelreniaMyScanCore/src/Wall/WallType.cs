/*
 * Wall kinds: none, issue wall, or return wall.
 */
namespace Velrenia.MyScan.Core.Wall
{
    public enum WallType
    {
        None,
        IssueWall,
        ReturnWall
    }
}

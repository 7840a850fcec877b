/*
 * Match value collection bound to a DepartmentMatchCriteria, which the constructor assigns to the
 * inherited Match field.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class CoreItemDepartmentMatchCollection : MatchTypeCollection
    {

        public CoreItemDepartmentMatchCollection()
        {
            Match = new DepartmentMatchCriteria();
        }
    }
}

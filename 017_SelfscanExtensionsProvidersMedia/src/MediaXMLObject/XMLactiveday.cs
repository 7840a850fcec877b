/*
 * Pairs a weekday name with its active flag text, both as public fields.
 */
namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class XMLactiveday
    {
        public string FName;
        public string FActive;

        public XMLactiveday(string nName)
        {
            this.FName = nName;
        }
    }
}

using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace VELRENIA.Xml.Xsl
{
    /// <summary>
    /// Applies XSL transformations.
    /// </summary>
    public static class XsltUtil
    {
        /// <summary>
        /// Transforms an XML document with an XSL stylesheet.
        /// </summary>
        /// <param name="xml">The XML document, read from its current position.</param>
        /// <param name="xsl">The XSL stylesheet, read from its current position.</param>
        /// <returns>The output of the transformation as text.</returns>
        public static string TransformXml(Stream xml, Stream xsl)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            using (XmlReader stylesheet = XmlReader.Create(xsl))
            {
                transform.Load(stylesheet);
            }

            using (XmlReader input = XmlReader.Create(xml))
            using (StringWriter output = new StringWriter())
            {
                transform.Transform(input, null, output);
                return output.ToString();
            }
        }
    }
}

/*
 * Deserializes an XML file to T, overriding the root element name when xmlRoot is non-empty.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Velrenia.MyScan.Core.Selfscan.XmlSerialize
{
	public class Serializer
	{
		public static T Deserialize<T>(string path, string xmlRoot = "")
		{
			var xmlDoc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(path);

			using (var reader = new XmlNodeReader(xmlDoc))
			{
				var serializer = string.IsNullOrEmpty(xmlRoot)
					? new XmlSerializer(typeof(T))
					: new XmlSerializer(typeof(T), new XmlRootAttribute(xmlRoot));
				return (T)serializer.Deserialize(reader);
			}
		}
	}
}

using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace VELRENIA.General.Settings
{
    #region StoreConfig
    /// <summary>
    /// StoreConfig
    /// </summary>
    [XmlRoot("StoreConfig")]
    public sealed class StoreConfig
    {
        /// <summary>
        /// Инициализира нова инстанция на класа <see cref="StoreConfig"/>
        /// </summary>
        public StoreConfig()
        {
            BLPort = 8090;
            BLHost = string.Empty;
            StoreNumber = string.Empty;
        }

        /// <summary>
        /// Номер на обекта
        /// </summary>
        [XmlElement("StoreNumber")]
        public string StoreNumber { get; set; }

        /// <summary>
        /// Адрес на сървъра
        /// </summary>
        [XmlElement("BLHost")]
        public string BLHost { get; set; }

        /// <summary>
        /// Порт на сървъра
        /// </summary>
        [XmlElement("BLPort")]
        public int BLPort { get; set; }

        /// <summary>
        /// ExtractFrom
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="tagName">TagName</param>
        /// <param name="defaultValue">DefaultValue</param>
        /// <returns>Returns a string</returns>
        private static string ExtractFrom(string source, string tagName, string defaultValue)
        {
            int sIdx = source.IndexOf("<" + tagName + ">", StringComparison.InvariantCultureIgnoreCase);
            int eIdx = source.IndexOf("</" + tagName + ">", StringComparison.InvariantCultureIgnoreCase);
            if (eIdx > sIdx)
            {
                return source.Substring(sIdx + tagName.Length + 2, eIdx - sIdx - tagName.Length - 2);
            }
            return defaultValue;
        }

        ///<summary>
        ///Изчитане на конфигурацията
        ///</summary>
        ///<param name="path">Път</param>
        public void LoadFrom(string path)
        {
            var sb = new StringBuilder();
            using (var fs = new StreamReader(path))
            {
                string tmp;
                while ((tmp = fs.ReadLine()) != null)
                {
                    sb.Append(tmp);
                }
            }
            string configStr = sb.ToString();
            StoreNumber = ExtractFrom(configStr, "StoreNumber", "");
            BLHost = ExtractFrom(configStr, "BlHost", "");
            BLPort = Convert.ToInt32(ExtractFrom(configStr, "BlPort", "8090"));
        }
    }
    #endregion
}

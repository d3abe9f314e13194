/*
 * Reads an NHibernate configuration file and returns the name and text of every property element
 * as a dictionary. LoadProperties loads the XML, and ParseDocument queries it under the
 * nhibernate-configuration-2.0 namespace prefix.
 */
using System.Collections.Generic;
using System.Xml;


namespace ERToDB.Configuration
{
    public class HibernateProperties
    {
        public HibernateProperties()
        {
        }

        /// <summary>
        /// This method loads the hibernate configuration xml file.
        /// </summary>
        /// <param name="fileName">The path of the hibernate.cfg.xml file to load.</param>
        public IDictionary<string, string> LoadProperties(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the load from fetching external resources such as a referenced
            // DTD.
            doc.XmlResolver = null;
            doc.Load(fileName);
            return ParseDocument(doc);
        }

        /// <summary>
        /// This method parse documents.
        /// </summary>
        private IDictionary<string, string> ParseDocument(XmlDocument xmlDoc)
        {
            IDictionary<string, string> properties = new Dictionary<string, string>();

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace("cfg", "urn:nhibernate-configuration-2.0");

            XmlNode xmlCfg = xmlDoc.DocumentElement.SelectSingleNode("//cfg:session-factory", nsmgr);
            // The query starts with //, so it searches the whole document, not only under
            // session-factory. The session-factory node still has to exist, or this call throws.
            XmlNodeList nodes = xmlCfg.SelectNodes("//cfg:property", nsmgr);

            foreach (XmlNode node in nodes)
            {
                // Dictionary.Add throws on a repeated property name.
                properties.Add(node.Attributes["name"].Value, node.InnerText);
            }

            return properties;
        }
    }
}

/*
 * Builds an ERColumn for a given entity from one XML column element. It reads the name attribute,
 * then copies each recognised child element into the matching column property. Children are read
 * in document order, so a repeated scalar element overwrites the earlier value. Unrecognised
 * children are skipped. Boolean and integer children are converted through ERElementHandlerUtil,
 * and text children are taken as their InnerText.
 */
using System;
using System.Xml;

namespace ERModel.Handler
{
    /// <summary>
    /// This class will include methods that will handle, create the ERColumn objects depending 
    /// on the xml data .
    /// </summary>
    public class ERColumnHandler
    {
        /// <summary>
        /// This method will create an ERcolumn object depending on the xml description passed.
        /// </summary>
        /// <param name="entity">ERentity object</param>
        /// <param name="xmlNode">xml node containing the information</param>
        /// <returns>
        /// return a ERColumn object containing all the impotent field inside it.
        /// </returns>
        public ERColumn ReadERElement(EREntity entity, XmlNode xmlNode)
        {
            ERColumn column = new ERColumn(entity);
            // The name attribute is required. If it is missing, the indexer returns null and
            // reading Value throws.
            column.SetName(xmlNode.Attributes["name"].Value);
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                // Every branch ends in continue, so each child sets at most one property. The
                // element names differ, so the order of the tests does not change the result.
                if (childNode.Name.Equals("PrimaryKey"))
                {
                    column.PrimaryKey = ERElementHandlerUtil.GetTextAsBoolean(childNode);
                    continue;
                }
                if (childNode.Name.Equals("ForeignKey"))
                {
                    column.ForeignKey = ERElementHandlerUtil.GetTextAsBoolean(childNode);
                    continue;
                }
                if (childNode.Name.Equals("ReferencedColumn"))
                {
                    column.ReferencedColumn = childNode.InnerText;
                    continue;
                }
                if (childNode.Name.Equals("Type"))
                {
                    column.Type = ERElementHandlerUtil.GetTextAsInt(childNode);
                    continue;
                }
                if (childNode.Name.Equals("Length"))
                {
                    column.Length = ERElementHandlerUtil.GetTextAsInt(childNode);
  
                    continue;
                }
                if (childNode.Name.Equals("Nullable"))
                {
                    column.Nullable = ERElementHandlerUtil.GetTextAsBoolean(childNode);
                    continue;
                }
                if (childNode.Name.Equals("IDGenerator"))
                {
                    column.IdGenerator = childNode.InnerText;
                    continue;
                }
                if (childNode.Name.Equals("IDGeneratorKey"))
                {
                    column.IdGeneratorKey = childNode.InnerText;
                    continue;
                }
                if (childNode.Name.Equals("Unique"))
                {
                    column.Unique = ERElementHandlerUtil.GetTextAsBoolean(childNode);
                    continue;
                }
                if (childNode.Name.Equals("CheckConstraint"))
                {
                    column.CheckConstraint = childNode.InnerText;
                    continue;
                }
                if (childNode.Name.Equals("DefaultValue"))
                {
                    column.DefaultValue = childNode.InnerText;
                    continue;
                }
                if (childNode.Name.Equals("Comment"))
                {
                    column.Comment = childNode.InnerText;
                    continue;
                }

                if (childNode.Name.Equals("Scale"))
                {
                    column.Scale = ERElementHandlerUtil.GetTextAsInt(childNode);
                    continue;
                }

                // Only UserType children inside UserTypes are used; anything else inside is
                // ignored. Each UserType maps a numeric DBType attribute to the type text it
                // contains.
                if (childNode.Name.Equals("UserTypes"))
                {
                    foreach (XmlNode userType in childNode.ChildNodes)
                    {
                        if (userType.Name.Equals("UserType"))
                        {
                            string dbType = userType.Attributes["DBType"].Value;
                            string type = userType.InnerText;
                            // Int32.Parse throws on a non-numeric DBType, so one bad entry aborts
                            // the whole column read. For example, a UserType with DBType "2" and
                            // text "decimal" calls AddUserType(2, "decimal").
                            column.AddUserType(Int32.Parse(dbType), type);
                        }

                    }
                }
            }
            return column;
        }
    }
}

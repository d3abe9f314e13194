/*
 * Builds one EREntity from an XML element. It reads the required name and the optional
 * PKConstraintName and schema attributes. Column children are passed to a shared ERColumnHandler.
 * UniqueKey, CheckConstraint and Index groups then register their nested Column names, and the
 * Comment and ExtraDDLClause text is read last. Each kind of child is read in its own pass, so
 * every column is handed over before any constraint or index, whatever order the XML uses.
 */
using System;
using System.Xml;

namespace ERModel.Handler
{
    public class EREntityHandler
    {
        public EREntityHandler()
        {
            _columnHandler = new ERColumnHandler();
        }

        /// <summary>
        /// One column handler is created per entity handler and reused for every column of every
        /// entity it reads.
        /// </summary>
        ERColumnHandler _columnHandler;

        public EREntity ReadERElement(ERModel model, XmlNode xmlNode)
        {
            EREntity entity = new EREntity(model);

            // The name attribute is required: Attributes[...] yields null when it is absent, so
            // reading .Value throws a NullReferenceException.
            entity.SetName(xmlNode.Attributes["name"].Value);

            XmlAttribute pkConstraintNameAttr = xmlNode.Attributes["PKConstraintName"];
            if (pkConstraintNameAttr != null)
            {
                entity.PKConstraintName = pkConstraintNameAttr.Value;
            }

            XmlAttribute schemaAttr = xmlNode.Attributes["schema"];
            if (schemaAttr != null)
            {
                entity.Schema = schemaAttr.Value;
            }

            XmlNodeList columnNodeList = xmlNode.SelectNodes("Column");
            foreach (XmlNode columnNode in columnNodeList)
            {
                // Each Column child is passed along with the new entity; this pass runs before the
                // key, check and index passes below.
                _columnHandler.ReadERElement(entity, columnNode);
            }

            XmlNodeList uniqueKeyNodeList = xmlNode.SelectNodes("UniqueKey");
            foreach (XmlNode uniqueKeyNode in uniqueKeyNodeList)
            {
                string constraintName = uniqueKeyNode.Attributes["name"].Value;
                XmlNodeList columnNodeListInUKey = uniqueKeyNode.SelectNodes("Column");
                foreach (XmlNode columnRefNode in columnNodeListInUKey)
                {
                    // A key over several columns makes one call per column under the same
                    // constraint name, e.g. UniqueKey "UK_A" with Column a and b gives
                    // addUniqueKey("UK_A","a") then addUniqueKey("UK_A","b").
                    entity.addUniqueKey(constraintName, columnRefNode.Attributes["name"].Value);
                }
            }

            //reads check constraints
            XmlNodeList checkConstraintNodeList = xmlNode.SelectNodes("CheckConstraint");
            foreach (XmlNode checkConstraintNode in checkConstraintNodeList)
            {
                string constraintName = checkConstraintNode.Attributes["name"].Value;
                XmlNodeList columnNodeListInCheckConstraint = checkConstraintNode.SelectNodes("Column");
                foreach (XmlNode columnRefNode in columnNodeListInCheckConstraint)
                {
                    // Same pattern as unique keys: one AddCheckConstraint call per referenced
                    // column, all sharing the constraint name.
                    entity.AddCheckConstraint(constraintName, columnRefNode.Attributes["name"].Value);
                }
            }

            //reads index keys.
            XmlNodeList indexNodeList = xmlNode.SelectNodes("Index");
            foreach (XmlNode indexNode in indexNodeList)
            {
                string indexName = indexNode.Attributes["name"].Value;
                XmlNodeList columnNodeListInIndex = indexNode.SelectNodes("Column");
                foreach (XmlNode columnRefNode in columnNodeListInIndex)
                {
                    // One addIndex call per listed column, in document order, under the shared
                    // index name.
                    entity.addIndex(indexName, columnRefNode.Attributes["name"].Value);
                }
            }

            //Reads Comment
            XmlNodeList commentNodeList = xmlNode.SelectNodes("Comment");

            foreach (XmlNode commentNode in commentNodeList)
            {
                // With several Comment children each assignment overwrites the previous one, so
                // the last one wins; with none, Comment is left as the entity had it.
                entity.Comment = commentNode.InnerText;
            }

            //Reads Extra DDL Clause
            XmlNodeList extraDDLClauseNodeList = xmlNode.SelectNodes("ExtraDDLClause");

            foreach (XmlNode extraDDLClauseNode in extraDDLClauseNodeList)
            {
                // As with Comment, the last ExtraDDLClause child wins.
                entity.ExtraDDLClause = extraDDLClauseNode.InnerText;
            }
            return entity;
        }
    }
}

/*
 * Reads a stored procedure or function definition from an XML node into an ERProcedure for the
 * given model. ReadERElement takes the name and function flag from the node's attributes, then
 * scans its child elements. Each Parameter child is built by ReadERProcedureParameter and added in
 * document order, and a CreateStmt child supplies the statement text. Both methods expect a name
 * attribute, and parameters also expect a type attribute.
 */
using System;
using System.Xml;

namespace ERModel.Handler
{
    public class ERProcedureHandler
    {
        public ERProcedureHandler()
        {
            
        }
        public ERProcedure ReadERElement(ERModel model, XmlNode xmlNode)
        {
            ERProcedure procedure = new ERProcedure(model);
            procedure.SetName(xmlNode.Attributes["name"].Value);

            XmlAttribute functionAttr = xmlNode.Attributes["function"];
            string functionFlag = functionAttr != null ? functionAttr.Value : null;
            // Only "true", in any case, marks a function. A missing or other value means
            // procedure.
            procedure.Function = functionFlag != null && "true".Equals(functionFlag.ToLower());

            XmlElement createStmtEl = null;
            // Child nodes that are not elements, such as text or XML comments, are skipped, and
            // elements with any other name are ignored.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if (node is XmlElement)
                {
                    // Only the last CreateStmt child is kept. Its inner text becomes the statement
                    // body.
                    if ("CreateStmt".Equals(node.Name))
                    {
                        createStmtEl = (XmlElement)node;
                    }
                    else if ("Parameter".Equals(node.Name))
                    {
                        ERProcedureParameter parameter = ReadERProcedureParameter(model, (XmlElement)node);
                        if (parameter != null)
                        {
                            procedure.AddParameter(parameter);
                        }
                    }
                }
            }
            // With no CreateStmt child, Statements is left unset rather than set to an empty
            // string.
            if (createStmtEl != null)
            {
                // InnerText joins the text of every descendant node, so any markup nested inside
                // CreateStmt is flattened into plain text.
                procedure.Statements = createStmtEl.InnerText;
            }

            return procedure;
        }

        public ERProcedureParameter ReadERProcedureParameter(ERModel aModel, XmlElement xmlNode)
        {
            ERProcedureParameter parameter = new ERProcedureParameter(aModel);
            parameter.SetName(xmlNode.Attributes["name"].Value);
            // The type text is stored as written, with no check against known types.
            parameter.Type = xmlNode.Attributes["type"].Value;

            XmlAttribute directionAttr = xmlNode.Attributes["direction"];
            string direction = directionAttr != null ? directionAttr.Value : null;
            // Direction defaults to in. Any value that is not out or inout, whatever its case, is
            // also treated as in.
            if (direction == null)
            {
                direction = "in";
            }
            else
            {
                direction = direction.ToLower();
            }
            if ("out".Equals(direction))
            {
                parameter.Direction = ERProcedureParameter.ParameterDirection.OUT;
            }
            else if ("inout".Equals(direction))
            {
                parameter.Direction = ERProcedureParameter.ParameterDirection.IN_OUT;
            }
            else
            {
                parameter.Direction = ERProcedureParameter.ParameterDirection.IN;
            }

            return parameter;
        }

    }
}

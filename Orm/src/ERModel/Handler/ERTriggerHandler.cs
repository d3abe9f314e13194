/*
 * Builds an ERTrigger from an XML node, naming it from the name attribute and, when a CreateStmt
 * child element exists, taking its text as Statements.
 */
using System.Xml;
using ERModel;

namespace ERModel.Handler
{
	public class ERTriggerHandler
	{
		public ERTriggerHandler()
		{
		}

		public ERTrigger ReadERElement(ERModel model, XmlNode xmlNode)
		{
			ERTrigger trigger = new ERTrigger(model);
			trigger.SetName(xmlNode.Attributes["name"].Value);
			XmlElement xmlSql = null;
			foreach (XmlNode node in xmlNode.ChildNodes)
			{
				if (node is XmlElement && "CreateStmt".Equals(node.Name))
				{
					xmlSql = (XmlElement) node;
					break;
				}
			}
			if (xmlSql != null)
			{
				trigger.Statements = xmlSql.InnerText;
			}
			return trigger;
		}
	}
}

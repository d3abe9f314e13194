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
			// A node without a name attribute throws here.
			trigger.SetName(xmlNode.Attributes["name"].Value);
			XmlElement xmlSql = null;
			foreach (XmlNode k in xmlNode.ChildNodes)
			{
				if (k is XmlElement && "CreateStmt".Equals(k.Name))
				{
					xmlSql = (XmlElement) k;
					break;
				}
			}
			// Only the first CreateStmt child is read. Without one, Statements is left unset.
			if (xmlSql != null)
			{
				trigger.Statements = xmlSql.InnerText;
			}
			return trigger;
		}
	}
}

/*
 * Builds an ERView for a model from an XML node by copying its name and CreateStmt attributes; a
 * missing attribute makes the .Value access throw.
 */
using System.Xml;
using ERModel;

namespace ERModel.Handler
{
	public class ERViewHandler
	{
		
		public ERViewHandler()
		{
		}
		
		public ERView ReadERElement(ERModel model, XmlNode xmlNode)
		{
			ERView view = new ERView(model);
			view.SetName(xmlNode.Attributes["name"].Value);
			view.CreateStmt = xmlNode.Attributes["CreateStmt"].Value;
			return view;
		}
	}
}

/*
 * Static helpers that read an XML node's inner text as a boolean or an integer; text that does not
 * parse throws.
 */
using System;
using System.Xml;

namespace ERModel.Handler
{
	public class ERElementHandlerUtil
	{
		public ERElementHandlerUtil()
		{
		}
		
		public static bool GetTextAsBoolean(XmlNode xmlNode)
		{
			return Boolean.Parse(xmlNode.InnerText);
		}
		
		public static int GetTextAsInt(XmlNode xmlNode)
		{
			return Int32.Parse(xmlNode.InnerText);
		}
	}
}

using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ERModel.Handler
{
	/// <summary>
	/// Reads an ER model file. The root element's quoteSQLIdentifier attribute (1 auto, 2 yes, 3 no;
	/// auto when absent) sets the quote mode, and each child element goes to its handler in file
	/// order: Entity, View, Procedure, Trigger, or a ForeignKey read here, for example
	/// &lt;ForeignKey name="FK_Line_Order" table="OrderLine" referencedTable="Order"
	/// onDelete="cascade"&gt;&lt;Column name="OrderID" referencedColumn="ID"/&gt;&lt;/ForeignKey&gt;.
	/// </summary>
	public class ERModelHandler
	{
		private readonly EREntityHandler _entityHandler = new EREntityHandler();
		private readonly ERViewHandler _viewHandler = new ERViewHandler();
		private readonly ERProcedureHandler _procedureHandler = new ERProcedureHandler();
		private readonly ERTriggerHandler _triggerHandler = new ERTriggerHandler();

		/// <summary>
		/// Returns null when the assembly has no resource of that name.
		/// </summary>
		public ERModel Load(Assembly assembly, string resourceName)
		{
			using (Stream stream = assembly.GetManifestResourceStream(resourceName))
			{
				return stream == null ? null : Read(stream);
			}
		}

		public ERModel Load(string path)
		{
			using (Stream stream = File.OpenRead(path))
			{
				return Read(stream);
			}
		}

		private ERModel Read(Stream stream)
		{
			XmlDocument document = new XmlDocument();
			document.Load(stream);
			XmlElement root = document.DocumentElement;
			ERModel model = new ERModel();
			XmlAttribute quote = root.Attributes["quoteSQLIdentifier"];
			model.setQuoteSQLIdentifier(quote != null ? ERElementHandlerUtil.GetTextAsInt(quote) : ERModel.QUOTE_SQL_AUTO);
			foreach (XmlNode node in root.ChildNodes)
			{
				switch (node.Name)
				{
					case "Entity":
						model.addElement(_entityHandler.ReadERElement(model, node));
						break;
					case "View":
						model.addElement(_viewHandler.ReadERElement(model, node));
						break;
					case "Procedure":
						model.addElement(_procedureHandler.ReadERElement(model, node));
						break;
					case "Trigger":
						model.addElement(_triggerHandler.ReadERElement(model, node));
						break;
					case "ForeignKey":
						model.addElement(ReadForeignKey(model, node));
						break;
				}
			}
			return model;
		}

		private static ERForeignKey ReadForeignKey(ERModel model, XmlNode node)
		{
			ERForeignKey foreignKey = new ERForeignKey(model);
			foreignKey.SetName(node.Attributes["name"].Value);
			foreignKey.ReferenceTable = node.Attributes["table"].Value;
			foreignKey.ReferencedTable = node.Attributes["referencedTable"].Value;
			foreignKey.ReferenceSchema = Optional(node, "schema");
			foreignKey.ReferencedSchema = Optional(node, "referencedSchema");
			foreignKey.OnUpdate = Optional(node, "onUpdate");
			foreignKey.OnDelete = Optional(node, "onDelete");
			List<string> columns = new List<string>();
			List<string> refColumns = new List<string>();
			foreach (XmlNode column in node.SelectNodes("Column"))
			{
				columns.Add(column.Attributes["name"].Value);
				refColumns.Add(column.Attributes["referencedColumn"].Value);
			}
			foreignKey.Columns = columns.ToArray();
			foreignKey.RefColumns = refColumns.ToArray();
			return foreignKey;
		}

		private static string Optional(XmlNode node, string attribute)
		{
			XmlAttribute value = node.Attributes[attribute];
			return value != null ? value.Value : null;
		}
	}
}

using System.Text;
using ERModel;
using Orm.Util;
using NHibernate.Dialect;

namespace ERToDB
{
	/// <summary>
	/// This class will be used to generate ddl for foreign keyss.
	/// </summary>
	public class ForeignKeyDDLGenerator
	{
		
		/// <summary>
		/// default constructor
		/// </summary>
		public ForeignKeyDDLGenerator()
		{
        }

		/// <summary>
		/// This method will create  foreignKey creation syntex according to the foreign key constraint . As 
		/// foreign key constraint also varies depending on the DataBase and Dialect . 
		/// So here it will check the dialect which has been sent to it and generate 
		/// the proper syntex  foreachSql Add .
		/// </summary>
		/// <param name="foreignKey">ERForeignKey object which will be used to retrive information for foreign key</param>
		/// <param name="dialect">used to check Identity generator specific for particular dialect</param>
		/// <returns>
		///   a string which represents syntex for foreign Key in Foreach sql 
		///</returns>
		/// <seealso>@ERForeignKey</seealso>
		public string  GenerateDDL(ERForeignKey foreignKey, Dialect dialect)
		{
			// Alters the table named by ReferenceSchema and ReferenceTable, which holds the key
			// columns. The constraint points at ReferencedSchema and ReferencedTable.
			StringBuilder statement = new StringBuilder();
			// The model's quote mode (auto, yes or no) applies to every identifier in the
			// statement.
			int quoteSQL = foreignKey.GetModel().getQuoteSQLIdentifier();

			string fKeyName = foreignKey.GetName();
			statement.Append("alter table ");
			
			statement.Append(DDLGeneratorUtil.GetQualifiedName(
				foreignKey.ReferenceSchema,foreignKey.ReferenceTable,dialect, quoteSQL));

			// Columns and RefColumns are paired by index, so Columns[i] references RefColumns[i]
			// and both arrays must use the same order.
			string[] refColumnNames = new string[foreignKey.RefColumns.Length]; // Table/Columns
			string[] columnNames = new string[foreignKey.Columns.Length];

			for(int i=0;  i < refColumnNames.Length;  i++) 
			{
				refColumnNames[i] = DDLGeneratorUtil.QuoteName(foreignKey.RefColumns[i], dialect, quoteSQL);
			}
			for(int i=0;  i < columnNames.Length;  i++) 
			{
				columnNames[i] = DDLGeneratorUtil.QuoteName(foreignKey.Columns[i], dialect, quoteSQL);
			}
			
			// The final false makes the dialect list the referenced columns, which may be a unique
			// key rather than the target table's primary key.
			string foreignKeyOperator = dialect.GetAddForeignKeyConstraintString(
				DDLGeneratorUtil.QuoteName(fKeyName,dialect, quoteSQL),
				columnNames,
				DDLGeneratorUtil.GetQualifiedName(
				foreignKey.ReferencedSchema,foreignKey.ReferencedTable, dialect, quoteSQL),
				refColumnNames,
				false);

			// A dialect without add-constraint syntax makes the whole result null rather than a
			// partial statement.
			if(foreignKeyOperator==null)
				return null;

			statement.Append(foreignKeyOperator);

			// The ON UPDATE and ON DELETE clause always comes after the constraint text.
			statement.Append(dialect.GetReferenceOnUpdateDeleteString(foreignKey.OnUpdate, foreignKey.OnDelete));
			return statement.ToString();
		}

		/// <summary>
		/// This method will create foreign key dropping string. It will include the syntex for 
		/// foreign key constraint according to the specific dialect which is sent to it .
		/// </summary>
		/// 
		/// <param name="foreignKey">Object representing ERForeignKey</param>
		/// <param name="dialect">Represents the specif dialect</param>
		/// <param name="name">name of the foreign key</param>
		/// <returns>String containing the statement that has the syntex for the foreign key dropping</returns>
		/// <seealso>@ERForeignKey</seealso>
		public string  GenerateDropSQL(ERForeignKey foreignKey, Dialect dialect, string name)
		{
			// The name is passed to the dialect as given, so a name that needs quoting must
			// already be quoted. The table name, by contrast, is quoted according to the model
			// setting.
			string dropConstraint = dialect.GetDropForeignKeyConstraintString(name);
			if(dropConstraint==null)
				return null;

			string result = "alter table " + DDLGeneratorUtil.GetQualifiedName(
				foreignKey.ReferenceSchema,foreignKey.ReferenceTable,dialect, foreignKey.GetModel().getQuoteSQLIdentifier()) + dropConstraint;
			return result;
		}
	}
}

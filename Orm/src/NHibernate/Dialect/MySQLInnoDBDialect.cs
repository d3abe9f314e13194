namespace NHibernate.Dialect
{
	/// <summary>
	/// An SQL dialect that explicitly requests use of the InnoDB storage engine when creating 
	/// tables. Necessary to correctly support foreign key constraints, even if they are set 
	/// to cascade.
	/// </summary>
	public class MySQLInnoDBDialect : MySQLDialect
	{
		public override string TableTypeString
		{
			get
			{
			// The leading space matters because the string is appended right after the table
			// definition.
			return " type=InnoDB";
			}
		}
	}
}

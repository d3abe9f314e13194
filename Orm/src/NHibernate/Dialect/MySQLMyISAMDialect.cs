/*
 * MySQL dialect whose tables get " type=MyISAM" and whose DropConstraints is false.
 */
namespace NHibernate.Dialect
{
	public class MySQLMyISAMDialect : MySQLDialect
	{
		public override string TableTypeString
		{
			get
			{
			return " type=MyISAM";
			}
		}

		public override bool DropConstraints
		{
			get { return false; }
		}
	}
}

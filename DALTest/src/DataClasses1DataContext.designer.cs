namespace DALTest
{
	using System.Data.Linq;

	public class DataClasses1DataContext : DataContext
	{
		public DataClasses1DataContext(string connection) :
				base(connection, mappingSource)
		{
		}

		public DataClasses1DataContext(System.Data.IDbConnection connection) :
				base(connection, mappingSource)
		{
		}

		public DataClasses1DataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
				base(connection, mappingSource)
		{
		}

		public DataClasses1DataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
				base(connection, mappingSource)
		{
		}

		private static System.Data.Linq.Mapping.MappingSource mappingSource = new System.Data.Linq.Mapping.AttributeMappingSource();
	}
}
#pragma warning restore 1591

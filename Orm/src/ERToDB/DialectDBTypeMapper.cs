using System.Collections;
using NHibernate.Dialect;
using Ormtypemapper;
namespace ERToDB
{
	/// <summary>
	/// This class will be usef to keep mapping information between Dialect and DBType
	/// </summary>
	public class DialectDBTypeMapper
	{
		///<summary>
		/// This will be a static instance object
		///</summary>
		private static DialectDBTypeMapper    _instance     = null;


		/// <summary>
		/// This dictionary will keep mapping information between Dialect name and 
		/// DBType. The Dialect name will be key for this dictionary and 
		/// any corresponding DBType will be treated as value.
		/// </summary>
		private IDictionary  _dialectDBMap;

		/// <summary>
		/// Constructor will only initiate _dialectDBMap which keeps the mapping information of dilacet and DBtype
		/// </summary>
		public DialectDBTypeMapper()
		{
			// Keys are the dialect class's simple Name, so lookups must pass e.g.
			// typeof(MySQLDialect).Name, not a full type name. Related dialects share a code:
			// every MySQL variant maps to DBTYPE_MY_SQL, both MsSql dialects to DBTYPE_MS_SQL,
			// both Oracle dialects to DBTYPE_ORACLE. Hashtable.Add throws on a repeated key, so
			// each dialect may appear only once.
			_dialectDBMap  = new Hashtable();
			_dialectDBMap.Add( typeof(PostgreSQLDialect).Name, DBType.DBTYPE_POSTGRESQL ); 
			_dialectDBMap.Add( typeof(MsSql2000Dialect).Name,  DBType.DBTYPE_MS_SQL ); 
			_dialectDBMap.Add( typeof(MySQLDialect).Name,  DBType.DBTYPE_MY_SQL );
			_dialectDBMap.Add( typeof(MySQLInnoDBDialect).Name,  DBType.DBTYPE_MY_SQL );
			_dialectDBMap.Add( typeof(MySQLMyISAMDialect).Name,  DBType.DBTYPE_MY_SQL );
			_dialectDBMap.Add( typeof(MsSql7Dialect).Name,  DBType.DBTYPE_MS_SQL );
			_dialectDBMap.Add( typeof(Oracle9iDialect).Name,  DBType.DBTYPE_ORACLE );
			_dialectDBMap.Add( typeof(Oracle8iDialect).Name,  DBType.DBTYPE_ORACLE );
			_dialectDBMap.Add( typeof(DB2Dialect).Name,  DBType.DBTYPE_DB2 );
			_dialectDBMap.Add( typeof(GenericDialect).Name,  DBType.DBTYPE_INFORMIX ); 
			_dialectDBMap.Add( typeof(Cache71Dialect).Name,  DBType.DBTYPE_CACHE );
			_dialectDBMap.Add( typeof(SQLiteDialect).Name,  DBType.DBTYPE_SQLITE );
		}

		/// <summary>
		/// This method will check whether this object has been initialized or not yet.
		/// If not initialized yet then it will do that and will return this instance . Here has been
		/// introduced a synchronisation where there is no chance that multiple threads 
		/// try to call this method object and a simulteneous object gets created concurrently .
		/// </summary>
		///<returns>
		///    Instance of this object 
		///</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static DialectDBTypeMapper  Instance()
		{
			// Synchronized makes the check and the creation run under one lock, so only one
			// instance is ever built.
			if (_instance == null)
			{
				_instance = new DialectDBTypeMapper();
			}
			return _instance;
		}

		/// <summary>
		/// This method will return the DBType for a particular dialect name that has been sent to it . If there
		/// isn't any mapping sent then it will return minus one.
		/// </summary>
		/// <param name="dialect">Dialect name for which its corresponding DBType needs to determine</param>
		/// <returns>A corresponding DBType</returns>
		public int  GetDBType(string dialect)
		{
			// The Hashtable indexer returns null for an unknown key instead of throwing, which is
			// why -1 is returned. A null dialect name throws ArgumentNullException.
			object dbType = _dialectDBMap[dialect];
			if (dbType == null)
				return -1;
			return (int )dbType;
		}
	}
}

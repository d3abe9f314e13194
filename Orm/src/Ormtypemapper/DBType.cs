/*
 * Holds one logical column type's mapping: its Java, Hibernate and NHibernate type names, a type
 * group, and a SQL type template with a length for each supported database. getDBType and
 * getDBLength pick the per-database field by comparing the given DBTYPE_ code and fall back to the
 * generic field for any other number, including DBTYPE_GENERIC. getDBTypeName removes the "($l)"
 * length placeholder from the chosen template. DBTYPES and DBTYPES_NAME are parallel arrays, so
 * DBTYPES_NAME[i] names DBTYPES[i].
 */
using System;


namespace Ormtypemapper
{
	public class DBType
	{
		/// <summary>
		/// Database codes, each a distinct power of two, which getDBType and getDBLength compare
		/// with == only.
		/// </summary>
		public const int DBTYPE_GENERIC = 0x01;
		public const int DBTYPE_MY_SQL = 0x02;
		public const int DBTYPE_MS_SQL = 0x08;
		public const int DBTYPE_ORACLE = 0x10;
		public const int DBTYPE_HYPER_SONIC = 0x20;
		public const int DBTYPE_SYBASE = 0x40;
		public const int DBTYPE_SYBASE_ANYWHERE = 0x80;
		public const int DBTYPE_POSTGRESQL = 0x100;
		public const int DBTYPE_DERBY = 0x200;
		public const int DBTYPE_DB2 = 0x400;
		public const int DBTYPE_INFORMIX = 0x800;
		public const int DBTYPE_CACHE = 0x1000;
		public const int DBTYPE_SQLITE = 0x2000;
		/// <summary>
		/// Type groups stored in TypeGroup, where Decimal tests for GROUP_DECIMAL.
		/// </summary>
		public const int GROUP_BOOLEAN = 0;
		public const int GROUP_TINYINT = 1;
		public const int GROUP_SMALLINT = 2;
		public const int GROUP_INTEGER = 3;
		public const int GROUP_LONG = 4;
		public const int GROUP_FLOAT = 5;
		public const int GROUP_DOUBLE = 6;
		public const int GROUP_DECIMAL = 7;
		public const int GROUP_CHAR = 8;
		public const int GROUP_DATE = 9;
		public const int GROUP_TIMESTAMP = 10;
		public const int GROUP_BINARY = 11;
		public const int GROUP_BLOB = 12;
		public const int GROUP_CLOB = 13;
		public const int GROUP_STRING = 14;
		public const int GROUP_TIME = 15;

		/// <summary>
		/// Holds every database code except DBTYPE_GENERIC, in the same order as DBTYPES_NAME, so a
		/// new database must go into both arrays at the same index, e.g. index 0 pairs
		/// DBTYPE_MY_SQL with "MySQL".
		/// </summary>
		public static readonly int[] DBTYPES = {
			DBTYPE_MY_SQL, 
			DBTYPE_MS_SQL, 
			DBTYPE_ORACLE, 
			DBTYPE_HYPER_SONIC, 
			DBTYPE_SYBASE, 
			DBTYPE_SYBASE_ANYWHERE, 
			DBTYPE_POSTGRESQL, 
			DBTYPE_DERBY, 
			DBTYPE_DB2, 
			DBTYPE_INFORMIX, 
			DBTYPE_CACHE, 
			DBTYPE_SQLITE
		};

		/// <summary>
		/// Display names matching DBTYPES index for index.
		/// </summary>
		public static readonly string[] DBTYPES_NAME = {
			"MySQL", 
			"MS SQL Server", 
			"Oracle", 
			"HSQL", 
			"Sybase ASE", 
			"Sybase SQL Anywhere", 
			"PostgreSQL", 
			"Cloudscape/Derby", 
			"DB2", 
			"Informix", 
			"Cache", 
			"SQLite"
		};
		/// <summary>
		/// All fields are set only by the constructor and have no setters, so a DBType stays fixed
		/// once built.
		/// </summary>
		private string _javaType = null;
		private string _javaWrapperType = null;
		private string _hibernateType = null;
		private string _nhibernateType = null;
		/// <summary>
		/// Database-independent length exposed through DefaultLength, while getDBLength returns the
		/// per-database lengths below.
		/// </summary>
		private int _defaultLength;
		private string _genericType;
		private string _mySqlType;
		private string _msSqlType;
		private string _oracleType;
		private string _hyperSonicType;
		private string _sybaseType;
		private string _sybaseAnywhereType;
		private string _postgresqlType;
		private string _derbyType;
		private string _db2Type;
		private string _informixType;
		private string _cacheType;
		private string _sqliteType;
		private int _genericLength;
		private int _mySqlLength;
		private int _msSqlLength;
		private int _oracleLength;
		private int _hyperSonicLength;
		private int _sybaseLength;
		private int _sybaseAnywhereLength;
		private int _postgresqlLength;
		private int _derbyLength;
		private int _db2Length;
		private int _informixLength;
		private int _cacheLength;
		private int _sqliteLength;
		/// <summary>
		/// These starting values are always overwritten by the constructor.
		/// </summary>
		private int _typeGroup = 0;
		private int _id = 0;
		private int _sqlType = -1;

		public virtual string HibernateType
		{
			get { return _hibernateType; }
		}

		public virtual string NHibernateType
		{
			get { return _nhibernateType; }
		}

		public virtual string JavaType
		{
			get { return _javaType; }
		}

		public virtual string JavaWrapperType
		{
			get { return _javaWrapperType; }
		}

		public virtual int TypeGroup
		{
			get { return _typeGroup; }
		}

		public virtual int Id
		{
			get { return _id; }
		}

		public virtual int SqlType
		{
			get { return _sqlType; }
		}

		public virtual int DefaultLength
		{
			get { return _defaultLength; }
		}

		public virtual bool Decimal
		{
			get { return TypeGroup == GROUP_DECIMAL; }
		}

		/// <summary>
		/// Arguments come as type and length pairs per database, in an order that differs from
		/// DBTYPES (MS SQL before MySQL, HyperSonic before Oracle), so callers must follow this
		/// signature and not the array order.
		/// </summary>
		public DBType(int aId, int aTypeGroup, int aSqlType, string aJavaType, string aJavaWrapperType, string aHibernateType, string aNHibernateType, int aDefaultLength, string aGenericType, int aGenericLength, string aMsSqlType, int aMsSqlLength, string aMySqlType, int aMySqlLength, string aHyperSonicType, int aHyperSonicLength, string aOracleType, int aOracleLength, string aSybaseType, int aSybaseLength, string aSybaseAnywhereType, int aSybaseAnywhereLength, string aPostgreSQLType, int aPostgreSQLLength, string aDerbyType, int aDerbyLength, string aDB2Type, int aDB2Length, string aInformixType, int aInformixLength, string aIngresType, int aIngresLength, string aOpenedgeType, int aOpenedgeLength, string aFirebirdType, int aFirebirdLength, string aFrontBaseType, int aFrontBaseLength, string aOpenBaseType, int aOpenBaseLength, string aCacheType, int aCacheLength, string aSQLiteType, int aSQLiteLength)
		{
			this._id = aId;
			this._typeGroup = aTypeGroup;
			this._sqlType = aSqlType;
			this._javaType = aJavaType;
			this._javaWrapperType = aJavaWrapperType;
			this._hibernateType = aHibernateType;
			this._nhibernateType = aNHibernateType;
			this._defaultLength = aDefaultLength;

			this._genericType = aGenericType;
			this._mySqlType = aMySqlType;
			this._msSqlType = aMsSqlType;
			this._oracleType = aOracleType;
			this._hyperSonicType = aHyperSonicType;
			this._sybaseType = aSybaseType;
			this._sybaseAnywhereType = aSybaseAnywhereType;
			this._derbyType = aDerbyType;
			this._db2Type = aDB2Type;
			this._postgresqlType = aPostgreSQLType;
			this._informixType = aInformixType;
			this._cacheType = aCacheType;
			this._sqliteType = aSQLiteType;

			this._genericLength = aGenericLength;
			this._mySqlLength = aMySqlLength;
			this._msSqlLength = aMsSqlLength;
			this._oracleLength = aOracleLength;
			this._hyperSonicLength = aHyperSonicLength;
			this._sybaseLength = aSybaseLength;
			this._sybaseAnywhereLength = aSybaseAnywhereLength;
			this._derbyLength = aDerbyLength;
			this._db2Length = aDB2Length;
			this._postgresqlLength = aPostgreSQLLength;
			this._informixLength = aInformixLength;
			this._cacheLength = aCacheLength;
			this._sqliteLength = aSQLiteLength;
		}

		/// <summary>
		/// Get the DBType name by specify DBType ID
		/// </summary>
		/// <param name="dbType">dbType is DBType ID</param>
		/// <returns></returns>
		public virtual string getDBType(int dbType)
		{
			// The final else covers DBTYPE_GENERIC and any unlisted code, e.g. DBTYPE_MY_SQL |
			// DBTYPE_MS_SQL gives 0x0A, which matches no branch and returns the generic template.
			string retVal = null;
			if (dbType == DBTYPE_ORACLE)
			{
				retVal = this._oracleType;
			}
			else if (dbType == DBTYPE_HYPER_SONIC)
			{
				retVal = this._hyperSonicType;
			}
			else if (dbType == DBTYPE_MS_SQL)
			{
				retVal = this._msSqlType;
			}
			else if (dbType == DBTYPE_MY_SQL)
			{
				retVal = this._mySqlType;
			}
			else if (dbType == DBTYPE_SYBASE)
			{
				retVal = this._sybaseType;
			}
			else if (dbType == DBTYPE_SYBASE_ANYWHERE)
			{
				retVal = this._sybaseAnywhereType;
			}
			else if (dbType == DBTYPE_POSTGRESQL)
			{
				retVal = this._postgresqlType;
			}
			else if (dbType == DBTYPE_DERBY)
			{
				retVal = this._derbyType;
			}
			else if (dbType == DBTYPE_DB2)
			{
				retVal = this._db2Type;
			}
			else if (dbType == DBTYPE_INFORMIX)
			{
				retVal = this._informixType;
			}
			else if (dbType == DBTYPE_CACHE)
			{
				retVal = this._cacheType;
			}
			else if (dbType == DBTYPE_SQLITE)
			{
				retVal = this._sqliteType;
			}
			else
			{
				retVal = this._genericType;
			}
			return retVal;
		}

		/// <summary>
		/// Get the DBType name without length information
		/// </summary>
		/// <param name="dbType">dbType is DBType ID</param>
		/// <returns></returns>
		public virtual string getDBTypeName(int dbType)
		{
			string retVal = getDBType(dbType);
			// Every exact "($l)" is removed, e.g. a template "VARCHAR($l)" becomes "VARCHAR". The
			// template from getDBType must be non-null because IndexOf is called on it.
			if (retVal.IndexOf("($l)") >= 0)
			{
				retVal = retVal.Replace("($l)", "");
			}
			return retVal;
		}

		/// <summary>
		/// Get the length of DBType
		/// </summary>
		/// <param name="dbType">the name of DBType</param>
		/// <returns></returns>
		public virtual int getDBLength(int dbType)
		{
			// Every branch assigns a field, so -1 comes back only when the chosen field itself
			// holds -1.
			int retVal = -1; //-1 stand for no length
			if (dbType == DBTYPE_ORACLE)
			{
				retVal = this._oracleLength;
			}
			else if (dbType == DBTYPE_HYPER_SONIC)
			{
				retVal = this._hyperSonicLength;
			}
			else if (dbType == DBTYPE_MS_SQL)
			{
				retVal = this._msSqlLength;
			}
			else if (dbType == DBTYPE_MY_SQL)
			{
				retVal = this._mySqlLength;
			}
			else if (dbType == DBTYPE_SYBASE)
			{
				retVal = this._sybaseLength;
			}
			else if (dbType == DBTYPE_SYBASE_ANYWHERE)
			{
				retVal = this._sybaseAnywhereLength;
			}
			else if (dbType == DBTYPE_POSTGRESQL)
			{
				retVal = this._postgresqlLength;
			}
			else if (dbType == DBTYPE_DERBY)
			{
				retVal = this._derbyLength;
			}
			else if (dbType == DBTYPE_DB2)
			{
				retVal = this._db2Length;
			}
			else if (dbType == DBTYPE_INFORMIX)
			{
				retVal = this._informixLength;
			}
			else if (dbType == DBTYPE_CACHE)
			{
				retVal = this._cacheLength;
			}
			else if (dbType == DBTYPE_SQLITE)
			{
				retVal = this._sqliteLength;
			}
			else
			{
				// Used for DBTYPE_GENERIC and for any unlisted code, the same as in getDBType.
				retVal = this._genericLength;
			}
			return retVal;
		}
	}
}

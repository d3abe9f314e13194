/*
 * Static lookups over the shared DBType repository: by id, by language type name, by database type
 * name and length, and by SQL type code, plus a fixed table from integer codes to type names. Each
 * lookup scans the repository's array in order and returns the first or best match, or null when
 * nothing fits.
 */
using System;
using System.Collections;

namespace Ormtypemapper
{
	public class DBTypeUtil
	{
        /// <summary>
        /// Filled once by the static constructor; since Hashtable.Add throws on a repeated key,
        /// each code can appear only once in the table.
        /// </summary>
        private static Hashtable JDBC_TYPE_NAME_MAP = new Hashtable();

        static DBTypeUtil()
        {
            JDBC_TYPE_NAME_MAP.Add(11, "BIT");
            JDBC_TYPE_NAME_MAP.Add(4, "FLOAT");
            JDBC_TYPE_NAME_MAP.Add(5, "DOUBLE");
            JDBC_TYPE_NAME_MAP.Add(16, "TINYINT");
            JDBC_TYPE_NAME_MAP.Add(2, "SMALLINT");
            JDBC_TYPE_NAME_MAP.Add(3, "INTEGER");
            JDBC_TYPE_NAME_MAP.Add(131, "NUMERIC");
            JDBC_TYPE_NAME_MAP.Add(20, "BIGINT");
            JDBC_TYPE_NAME_MAP.Add(7, "DATE");
            JDBC_TYPE_NAME_MAP.Add(134, "TIME");
            JDBC_TYPE_NAME_MAP.Add(135, "TIMESTAMP");
            JDBC_TYPE_NAME_MAP.Add(200, "VARCHAR");
            JDBC_TYPE_NAME_MAP.Add(204, "VARBINARY");
            JDBC_TYPE_NAME_MAP.Add(129, "CHAR");
        
        }
		
		public DBTypeUtil()
		{
		}

		/// <summary>
		/// Each read asks the repository singleton again; nothing is cached here.
		/// </summary>
		public static DBType[] DBTypes
		{
			get
			{
				return DBTypeRepository.instance().DBTypes;
			}
		}

		/// <summary>
		/// Looked up by name with no modifier, so this is null if no entry matches "int".
		/// </summary>
		public static DBType IntDBType
		{
			get
			{
				return getDBTypeByJava("int", null);
			}
		}


		/// <summary>
		/// Yields null when the repository map returns null for an unknown id.
		/// </summary>
		public static DBType getDBTypeByID(int aID)
		{
			IDictionary m = DBTypeRepository.instance().DBTypesMap;
			return (DBType)m[aID];
		}

		/// <summary>
		/// A "byte" type with a modifier is joined to it before matching, so "byte" with "[]" is
		/// searched as "byte[]". The first pass compares case-insensitively against each entry's
		/// short and full type names; only if no entry matches does a second pass try the wrapper
		/// type names.
		/// </summary>
		public static DBType getDBTypeByJava(string aType, string aTypeModifier)
		{
			string tmp = aType;
			if (aType.Equals("byte") && aTypeModifier != null && aTypeModifier.Length > 0)
			{
				tmp += aTypeModifier;
			}

			DBType[] arr = DBTypes;
			for (int i = 0; i < arr.Length; i++)
			{
				string jt = arr[i].JavaType;
				if (jt.ToUpper().Equals(tmp.ToUpper())
					|| getJavaFullType(jt).ToUpper().Equals(tmp.ToUpper()))
				{
					return arr[i];
				}
			}

			for (int i = 0; i < arr.Length; i++)
			{
				if (arr[i].JavaWrapperType.ToUpper().Equals(tmp.ToUpper()))
				{
					return arr[i];
				}
			}
			
			return null;
		}

		public static DBType getDBTypeByDB(int aDBType, string aType, int aLength)
		{
			DBType ltDBType = null;
			DBType gtDBType = null;
			DBType nullDBType = null;
			// aType must not be null, because Trim is called on it.
			aType = aType.Trim();
			// For Informix, names that are ambiguous there are renamed, and two datetime
			// length codes are turned into a qualifier and a precision.
			if (aDBType == DBType.DBTYPE_INFORMIX)
			{
				if (aType.Equals("float"))
				{
					aType = "informix_float";
				}
				else if (aType.Equals("datetime"))
				{
					// These length codes are replaced before matching, so the rewritten name and
					// length take part in the comparisons below.
					if (aLength == 1642)
					{
						aType = "datetime hour to second";
						aLength = 0;
					}
					else if (aLength == 4879)
					{
						aType = "datetime year to fraction";
						aLength = 5;
					}
				}
			}

			DBType[] arr = DBTypes;
			for (int i = 0; i < arr.Length; i++)
			{
				// Each type is also checked against the generic type, so a match there counts too
				// when the given kind has none.
				int[] dbTypes = {aDBType, DBType.DBTYPE_GENERIC};
				// The entry for the given kind is tested before the generic one for the same type,
				// but any exact length match returns at once, in the order of the repository
				// array.
				for (int j = 0; j < dbTypes.Length; j++)
				{
					string str = arr[i].getDBType(dbTypes[j]);
					string sttn = arr[i].getDBTypeName(dbTypes[j]);
					if ((str.ToUpper().Equals(aType.ToUpper()) 
						|| sttn.ToUpper().Equals(aType.ToUpper())))
					{
						int dl = arr[i].getDBLength(dbTypes[j]);
						if (dl == aLength)
						{
							return arr[i];
						}
						// A length of -1 marks an entry with no fixed length; only the first such
						// entry is kept.
						if (dl == -1)
						{
							if (nullDBType == null)
							{
								nullDBType = arr[i];
							}
						}
						else if (dl > aLength)
						{
							if (ltDBType == null
								|| (ltDBType.getDBLength(dbTypes[j])
								> dl))
							{
								ltDBType = arr[i];
							}
						}
						else
						{
							if (gtDBType == null
								|| dl
								> gtDBType.getDBLength(dbTypes[j]))
							{
								gtDBType = arr[i];
							}
						}
					}
				}
			}

			// With no exact length, the preference is the smallest longer match, then an entry
			// without a fixed length, then the largest shorter match; the result is null if no
			// name matched at all.
			if (ltDBType != null)
			{
				return ltDBType;
			}
			else if (nullDBType != null)
			{
				return nullDBType;
			}
			return gtDBType;
		}

		/// <summary>
		/// Returns the first entry whose SqlType equals the code, or null.
		/// </summary>
		public static DBType getDBTypeBySQLType(int aSQLType)
		{
			DBType[] arr = DBTypes;
			for (int i = 0; i < arr.Length; i++)
			{
				if (arr[i].SqlType == aSQLType)
				{
					return arr[i];
				}
			}
			return null;
		}

		/// <summary>
		/// The tinyint, smallint, integer and long groups count as integer types.
		/// </summary>
		public static bool isIntType(int aTypeID)
		{
			// The id must be known to the repository; for an unknown id d is null and reading
			// TypeGroup throws.
			DBType d = getDBTypeByID(aTypeID);
			if (d.TypeGroup == DBType.GROUP_LONG
				|| d.TypeGroup == DBType.GROUP_INTEGER
				|| d.TypeGroup == DBType.GROUP_SMALLINT
				|| d.TypeGroup == DBType.GROUP_TINYINT)
			{
				return true;
			}
			return false;
		}

		public static string getJavaFullType(string aJavaType)
		{
			return DBTypeRepository.instance().getJavaFullType(aJavaType);
		}


        /// <summary>
        /// Returns null for a code that is not in the table.
        /// </summary>
        public static string getJDBCTypeName(int aJDBCType)
		{
            return (string)JDBC_TYPE_NAME_MAP[aJDBCType];
		}
		
	}
}

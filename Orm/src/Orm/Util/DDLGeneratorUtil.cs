using System;
using System.Text.RegularExpressions;
using ERModel;
using log4net;
using NHibernate.Dialect;

namespace Orm.Util
{
	/// <summary>
	/// This class provides utility functions for DDL generation.
	/// </summary>
	public class DDLGeneratorUtil
	{

		public DDLGeneratorUtil()
		{
		}

		public static String GetIDGeneratorKey(String schema, String tableName,String columnName,String idGenerator,String idGeneratorKey,Dialect dialect, Boolean aTableQuote,Boolean aColumnQuote)
		{
			// An explicit key always wins over any derived name.
			if (idGeneratorKey != null && idGeneratorKey.Length > 0)
				return idGeneratorKey;

			String schemaName = "";
			if (schema != null && schema.Length > 0)
				schemaName = schema + ".";

			if (idGenerator.Equals(ERModelConstants.IDG_SEQUENCE) ||
				idGenerator.Equals(ERModelConstants.IDG_SEQ_HILO))
			{
				// Table and column "Order Line"/"Id", unquoted, give "order_line_id" plus "_seq"
				// inside double quotes. Unquoted names are lowercased because PostgreSQL folds
				// them to lower case. Spaces are replaced in the table name only.
				if (dialect is PostgreSQLDialect)
				{
					String _tableName = tableName; 
					String _columnName = columnName;
					if (!aTableQuote) _tableName = _tableName.ToLower();
					if (!aColumnQuote) _columnName = _columnName.ToLower();

					return schemaName + "\"" + _tableName.Replace(" ", "_") + "_" + _columnName + "_seq\"";
				}
				// Other dialects give "seq_Order_Line". A HiLo generator gives "id_Order_Line".
				// Any other generator returns null.
				return schemaName + "seq_" + tableName.Replace(" ", "_");
			}

  
			if (idGenerator.Equals(ERModelConstants.IDG_HILO))
			{
				return schemaName + "id_" + tableName.Replace(" ", "_");
			}

			return null;
		}

		/// <summary>
		/// A native strategy picks, for integer keys, identity, then sequence, then hilo, depending
		/// on dialect support. Non-integer keys become assigned. Any other strategy is returned
		/// unchanged.
		/// </summary>
		public  static string GetIDGenerator(string strategy, Dialect dialect,Boolean isInt)
		{
			if (strategy.Equals(ERModelConstants.IDG_NATIVE))
			{
				if (isInt)
				{
					if (dialect.SupportsIdentityColumns)
					{
						return ERModelConstants.IDG_IDENTITY;
					}
					else if (dialect.SupportsSequences)
					{
						return ERModelConstants.IDG_SEQUENCE;
					}
					else
					{
						return ERModelConstants.IDG_HILO;
					}
				}
				else
				{
					return ERModelConstants.IDG_ASSIGNED;
				}
			}
            return strategy;
		}

		/// <summary>
		/// Quote mode yes always quotes and auto quotes SQL reserved words and names that are not
		/// plain identifiers; no, or a mode never set, quotes nothing.
		/// </summary>
		public static bool isQuote(string name, Dialect dialect, int quoteSQL)
		{
			if (quoteSQL == ERModel.ERModel.QUOTE_SQL_YES)
			{
				return true;
			}
			return quoteSQL == ERModel.ERModel.QUOTE_SQL_AUTO &&
				(ERToDB.SQLReservedWordChecker.getInstance().isReservedWord(name) || !Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_]*$"));
		}

		public static string QuoteName(string name, Dialect dialect, int quoteSQL)
		{
			return isQuote(name, dialect, quoteSQL) ? dialect.OpenQuote + name + dialect.CloseQuote : name;
		}

		/// <summary>
		/// "schema.name" with each part quoted by itself, or the name alone when there is no schema.
		/// </summary>
		public static string GetQualifiedName(string schema, string name, Dialect dialect, int quoteSQL)
		{
			string quotedName = QuoteName(name, dialect, quoteSQL);
			return schema == null ? quotedName : QuoteName(schema, dialect, quoteSQL) + "." + quotedName;
		}

		/// <summary>
		/// The column of a hilo generator table, named as NHibernate's hilo generator reads it.
		/// </summary>
		public static string GetDefaultIDTableColumnName()
		{
			return "next_hi";
		}

	
	}
}

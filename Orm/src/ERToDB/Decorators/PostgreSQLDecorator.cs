/*
 * Produces PostgreSQL DDL for procedures and triggers by extending the standard decorator. Create
 * output puts a DROP ... IF EXISTS statement before each item's own text, so a create can be rerun
 * over an existing object; drop output is that same statement alone. Functions are dropped by name
 * plus parameter type list, because PostgreSQL tells overloads apart by argument types. Triggers
 * are dropped by name ON the table parsed from their own create text. Alter is inherited and,
 * through virtual dispatch, reaches these create overrides.
 */
using System;
using System.Collections;
using Orm.Util;

namespace ERToDB.Decorators
{
	/// <summary>
	/// Summary description for PostgreSQLDecorator.
	/// </summary>
	public class PostgreSQLDecorator : StandardDecorator
	{
		public override string[] DecorateCreateSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			// Two entries per procedure, the drop header and then the body, so the result comes in
			// pairs: index 2k is a drop and 2k+1 its create.
			ArrayList lSqls = new ArrayList(aProcedures.Length * 2);

			for (int i = 0; i < aProcedures.Length; i++)
			{
				ERModel.ERProcedure lProcedure = aProcedures[i];

				// header
				System.Text.StringBuilder header = new System.Text.StringBuilder("DROP FUNCTION IF EXISTS ");
				header.Append(DDLGeneratorUtil.QuoteName(lProcedure.GetName(), aDialect, aQuoteSQL));
				header.Append("(");
				// Parameter types are joined by commas without spaces: parameters of types int4
				// and varchar give DROP FUNCTION IF EXISTS f(int4,varchar); with no enumerator or
				// no parameters the header ends in f().
				System.Collections.IEnumerator paramsEnumerator = lProcedure.GetElementsEnumerator();
				if (paramsEnumerator != null)
				{
					bool isFirst = true;
					while (paramsEnumerator.MoveNext()) 
					{
						if (!isFirst)
							header.Append(",");
						else
							isFirst = false;

						ERModel.ERProcedureParameter param = ((ERModel.ERProcedureParameter)paramsEnumerator.Current);
						header.Append(param.Type);
					}
				}
				header.Append(")");
				lSqls.Add(header.ToString());
		
				// body
				lSqls.Add(lProcedure.Statements);
			}
			return (string[])lSqls.ToArray(typeof(string));	
		}
	
		public override string[] DecorateDropSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			ArrayList lSqls = new ArrayList();
			for (int i = 0; i < aProcedures.Length; i++)
			{
				ERModel.ERProcedure lProcedure = aProcedures[i];

				// header
				System.Text.StringBuilder header = new System.Text.StringBuilder("DROP FUNCTION IF EXISTS ");
				header.Append(DDLGeneratorUtil.QuoteName(lProcedure.GetName(), aDialect, aQuoteSQL));
				header.Append("(");
				System.Collections.IEnumerator paramsEnumerator = lProcedure.GetElementsEnumerator();
				if (paramsEnumerator != null)
				{
					bool isFirst = true;
					while (paramsEnumerator.MoveNext()) 
					{
						if (!isFirst)
							header.Append(",");
						else
							isFirst = false;

						ERModel.ERProcedureParameter param = ((ERModel.ERProcedureParameter)paramsEnumerator.Current);
						header.Append(param.Type);
					}
				}
				header.Append(")");
				lSqls.Add(header.ToString());
			}
			return (string[])lSqls.ToArray(typeof(string));
		}


		public override string[] DecorateCreateSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			ArrayList lSqls = new ArrayList(aTriggers.Length * 2);
			for (int i = 0; i < aTriggers.Length; i++)
			{
				ERModel.ERTrigger lTrigger = aTriggers[i];

				// header
				System.Text.StringBuilder header = new System.Text.StringBuilder("DROP TRIGGER IF EXISTS ");
				header.Append(DDLGeneratorUtil.QuoteName(lTrigger.GetName(), aDialect, aQuoteSQL));
				header.Append(" ON ");
				// The table name comes from the trigger's own create text, so Statements must be
				// set first; Regex.Match throws ArgumentNullException on null.
				header.Append(DDLGeneratorUtil.QuoteName(ExtraTableNameFromCreateStatement(lTrigger.Statements), aDialect, aQuoteSQL));
				lSqls.Add(header.ToString());
		
				// body
				lSqls.Add(lTrigger.Statements);
			}
			return (string[])lSqls.ToArray(typeof(string));	
		}


		public override string[] DecorateDropSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			ArrayList lSqls = new ArrayList();
			for (int i = 0; i < aTriggers.Length; i++)
			{
				ERModel.ERTrigger lTrigger = aTriggers[i];
				// The same statement as the header in DecorateCreateSQL, without the body after
				// it.
				lSqls.Add("DROP TRIGGER IF EXISTS " + 
					DDLGeneratorUtil.QuoteName(lTrigger.GetName(), aDialect, aQuoteSQL) + 
					" ON " + DDLGeneratorUtil.QuoteName(ExtraTableNameFromCreateStatement(lTrigger.Statements), aDialect, aQuoteSQL));
			}
			return (string[])lSqls.ToArray(typeof(string));
		}

		/// <summary>
		/// Looks, in any case, for "on" with whitespace on both sides and returns the word after it,
		/// the table name. Returns null when nothing matches.
		/// </summary>
		public static string ExtraTableNameFromCreateStatement(string aCreateStatement)
		{
			// Example: for CREATE TRIGGER audit BEFORE UPDATE ON orders FOR EACH ROW, the first
			// whitespace-bounded on matches and group 1 is orders. The first such word wins, so an
			// earlier standalone on anywhere in the text would be taken instead.
			System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\son\s(\S+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
			System.Text.RegularExpressions.Match m = r.Match(aCreateStatement);
			if (m.Success)
			{
				return m.Groups[1].Value;
			}
			return null;
		}
	}
}

/*
 * Produces Oracle create DDL for procedures and triggers by rewriting each stored statement to
 * start with CREATE OR REPLACE, so no separate drop statement is emitted. Drop and alter handling
 * are inherited from StandardDecorator.
 */
using System;
using NHibernate.Dialect;
using System.Text.RegularExpressions;
using System.Collections;
using ERModel;

namespace ERToDB.Decorators
{
	public class OracleDecorator : StandardDecorator
	{
		public override string[] DecorateCreateSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			System.Collections.ArrayList statements = new System.Collections.ArrayList();
			
			for (int i = 0; i < aProcedures.Length; i++)
			{
				ERProcedure tmpProcedure = aProcedures[i];
				statements.Add(ToCreateOrReplaceStatement(tmpProcedure.Statements));
			}

			return (string[])statements.ToArray(typeof(string));
		}

		public override string[] DecorateCreateSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			System.Collections.ArrayList statements = new System.Collections.ArrayList();
			for (int i = 0; i < aTriggers.Length; i++)
			{				
				ERTrigger tmpTrigger = aTriggers[i];
				statements.Add(ToCreateOrReplaceStatement(tmpTrigger.Statements));
			}
			return (string[])statements.ToArray(typeof(string));
		}
		
		public static System.String ToCreateOrReplaceStatement(System.String aStatement)
		{
			if (aStatement == null)
			{
				return aStatement;
			}

			// The match ignores case and allows any whitespace, so text like "Create  Or\nReplace
			// ..." is returned unchanged.
			Match createOrReplaceMatch = Regex.Match(aStatement, "create\\s+or\\s+replace", RegexOptions.IgnoreCase);

			if (createOrReplaceMatch.Success)
			{
				return aStatement;
			}
	
			// Only the first "create" is replaced, and any text before it is dropped. For example,
			// "create procedure p" becomes "CREATE OR REPLACE procedure p" because the substring
			// starts 6 characters past idx. Text with no "create" is returned as it is.
			int idx = aStatement.ToLower().IndexOf("create");
			if (idx < 0)
			{
				return aStatement;
			}
			return "CREATE OR REPLACE" + aStatement.Substring(idx + 6);
		}
		
	}
}

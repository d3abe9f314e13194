/*
 * Default DDL for procedures and triggers that needs no dialect knowledge: create output is each
 * item's Statements text as written, one entry per item, and drop output is one generated drop
 * statement per item. Alter simply delegates to create. All methods are virtual, so a dialect
 * subclass that overrides create changes alter too.
 */
using System.Collections;
using NHibernate.Dialect;

using Orm.Util;

namespace ERToDB.Decorators
{
	/// <summary>
	/// Summary description for StandardDecorator.
	/// </summary>
	public class StandardDecorator : Decorator
	{
		virtual public string[] DecorateCreateSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			ArrayList lSqls = new ArrayList();
			for (int i = 0; i < aProcedures.Length; i++)
			{
				ERModel.ERProcedure lProcedure = aProcedures[i];
		
				// body
				lSqls.Add(lProcedure.Statements);
			}
			return (string[])lSqls.ToArray(typeof(string));	
		}
	

		virtual public string[] DecorateDropSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			ArrayList lSqls = new ArrayList();
			for (int i = 0; i < aProcedures.Length; i++)
			{
				ERModel.ERProcedure lProcedure = aProcedures[i];

				// header
				lSqls.Add("drop " + (lProcedure.Function ? "function" : "procedure") + " " + DDLGeneratorUtil.QuoteName(lProcedure.GetName(), aDialect, aQuoteSQL));
			}
			return (string[])lSqls.ToArray(typeof(string));
		}

		virtual public string[] DecorateAlterSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			// Dispatches virtually, so in a subclass this returns that subclass's create output.
			return DecorateCreateSQL(aProcedures, aDialect, aQuoteSQL);
		}


		virtual public string[] DecorateCreateSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			ArrayList lSqls = new ArrayList();
			for (int i = 0; i < aTriggers.Length; i++)
			{
				ERModel.ERTrigger lTrigger = aTriggers[i];
		
				// body
				lSqls.Add(lTrigger.Statements);
			}
			return (string[])lSqls.ToArray(typeof(string));	
		}
	

		virtual public string[] DecorateDropSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			ArrayList lSqls = new ArrayList();
			for (int i = 0; i < aTriggers.Length; i++)
			{
				ERModel.ERTrigger lTrigger = aTriggers[i];

				// header
				System.Text.StringBuilder sql = new System.Text.StringBuilder("drop trigger ");
				// The dialect's if-exists placement flags for tables decide where the clause goes
				// for triggers: before gives drop trigger if exists t, after gives drop trigger t
				// if exists, and neither gives plain drop trigger t.
				if (aDialect.SupportsIfExistsBeforeTableName) 
				{
					sql.Append("if exists ");
				}
				sql.Append(DDLGeneratorUtil.QuoteName(lTrigger.GetName(), aDialect, aQuoteSQL));
				if (aDialect.SupportsIfExistsAfterTableName) 
				{
					sql.Append(" if exists");
				}
				lSqls.Add(sql.ToString());
			}
			return (string[])lSqls.ToArray(typeof(string));
		}

		virtual public string[] DecorateAlterSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			return DecorateCreateSQL(aTriggers, aDialect, aQuoteSQL);
		}
	}
}

/*
 * Turns procedures and triggers into lists of MySQL DDL statements. On create, each object's
 * stored Statements text is placed right after a DROP ... IF EXISTS statement for its quoted name.
 * On drop, only that DROP statement is emitted. Names are quoted through
 * DDLGeneratorUtil.QuoteName with the dialect and quote setting passed in.
 */
using System.Text;
using NHibernate.Dialect;
using ERModel;
using Orm.Util;

namespace ERToDB.Decorators
{
	public class MySQLDecorator : StandardDecorator
	{
		public override string[] DecorateCreateSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			// Capacity is twice the count because each procedure adds two entries, for example 3
			// procedures give 6 strings: drop, body, drop, body, in input order.
			System.Collections.ArrayList sqlStatements = new System.Collections.ArrayList(aProcedures.Length*2);
			for (int i = 0; i < aProcedures.Length; i++)
			{
				ERProcedure tmpProcedure = aProcedures[i];

				System.Text.StringBuilder dropStatement = new System.Text.StringBuilder();
				dropStatement.Append("DROP ");
				// The Function flag picks the keyword: true gives "DROP FUNCTION IF EXISTS name"
				// and false gives "DROP PROCEDURE IF EXISTS name".
				dropStatement.Append(tmpProcedure.Function?"FUNCTION ":"PROCEDURE ");
				dropStatement.Append("IF EXISTS ");
				dropStatement.Append(DDLGeneratorUtil.QuoteName(tmpProcedure.GetName(), aDialect,aQuoteSQL));
	
				sqlStatements.Add(dropStatement.ToString());
				// The body is added exactly as stored, so an ERProcedure left at its default empty
				// Statements still adds an empty string entry.
				sqlStatements.Add(tmpProcedure.Statements);
			}
			return (string[])sqlStatements.ToArray(typeof(string));
		}
		
		/// <summary>
		/// Uses the same drop-then-body pairing as procedures, but triggers always get DROP
		/// TRIGGER.
		/// </summary>
		public override string[] DecorateCreateSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{			
			System.Collections.ArrayList sqlStatements = new System.Collections.ArrayList(aTriggers.Length*2);
			for (int i = 0; i < aTriggers.Length; i++)
			{
				ERTrigger tmpTrigger = aTriggers[i];

				System.Text.StringBuilder dropStatement = new System.Text.StringBuilder();
				dropStatement.Append("DROP TRIGGER IF EXISTS ");
				dropStatement.Append(DDLGeneratorUtil.QuoteName(tmpTrigger.GetName(), aDialect,aQuoteSQL));
	
				sqlStatements.Add(dropStatement.ToString());
				sqlStatements.Add(tmpTrigger.Statements);
			}
			return (string[])sqlStatements.ToArray(typeof(string));
		}
		
		/// <summary>
		/// Drop-only variant that adds one statement per procedure, the same DROP text the create
		/// path puts before each body.
		/// </summary>
		public override string[] DecorateDropSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			System.Collections.ArrayList sqlStatements = new System.Collections.ArrayList(aProcedures.Length);
			for (int i = 0; i < aProcedures.Length; i++)
			{
				ERProcedure tmpProcedure = aProcedures[i];

				System.Text.StringBuilder dropStatement = new System.Text.StringBuilder();
				dropStatement.Append("DROP ");
				dropStatement.Append(tmpProcedure.Function?"FUNCTION ":"PROCEDURE ");
				dropStatement.Append("IF EXISTS ");
				dropStatement.Append(DDLGeneratorUtil.QuoteName(tmpProcedure.GetName(), aDialect,aQuoteSQL));
	
				sqlStatements.Add(dropStatement.ToString());
			}
			return (string[])sqlStatements.ToArray(typeof(string));
		}
		

		public override string[] DecorateDropSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL)
		{
			System.Collections.ArrayList sqlStatements = new System.Collections.ArrayList(aTriggers.Length);
			for (int i = 0; i < aTriggers.Length; i++)
			{
				ERTrigger tmpTrigger = aTriggers[i];
				
				System.Text.StringBuilder dropStatement = new System.Text.StringBuilder();
				dropStatement.Append("DROP TRIGGER IF EXISTS ");
				dropStatement.Append(DDLGeneratorUtil.QuoteName(tmpTrigger.GetName(), aDialect,aQuoteSQL));
	
				sqlStatements.Add(dropStatement.ToString());
			}
			return (string[])sqlStatements.ToArray(typeof(string));
		}
	}
}

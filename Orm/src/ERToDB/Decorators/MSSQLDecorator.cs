using System.Collections;
using ERModel;
using NHibernate.Dialect;
using Orm.Util;

namespace ERToDB.Decorators
{
	/// <summary>
	/// This class can be used in order to apply decorations to a 
	/// DDL script which is specific to mssql. As this is a inherited class from 
	/// the class StandardDecorator it will override methods necessary for 
	/// decoration to the DDL sctipt.
	/// </summary>
	public class MSSQLDecorator : StandardDecorator
	{
		///<summary>
		/// This method will decorate the procedure sql script according to the mssql server
		///</summary>
		public override string[] DecorateCreateSQL(ERProcedure[] aProcedures, Dialect aDialect, int aQuoteSQL)
		{
			// Each procedure yields two entries, so the capacity is twice the count. The result
			// alternates: DROP PROCEDURE p1, body of p1, DROP PROCEDURE p2, body of p2. The name
			// is quoted by the model's quote mode.
			ArrayList statements = new ArrayList(aProcedures.Length*2);
			for(int i=0;i<aProcedures.Length;i++)
			{
				ERProcedure procedure = aProcedures[i];
				statements.Add("DROP PROCEDURE "+DDLGeneratorUtil.QuoteName(procedure.GetName(), aDialect, aQuoteSQL));
				statements.Add(procedure.Statements);
			}
			return (string[])statements.ToArray(typeof(string));
		}


		///<summary>
		///This method will decorate the trigger sql statemts according to the dialect 
		/// specific . As here we are working for mssql so it decorate trigger sql according
		/// to its syntex required . 
		///</summary>
		public override string[] DecorateCreateSQL(ERTrigger[] aTriggers, Dialect aDialect, int aQuoteSQL)
		{
			// Same layout as for procedures. Each DROP TRIGGER comes right before that trigger's
			// own statements.
			ArrayList statements = new ArrayList(aTriggers.Length*2);
			for(int i=0;i<aTriggers.Length;i++)
			{
				ERTrigger trigger = aTriggers[i];
				statements.Add("DROP TRIGGER "+DDLGeneratorUtil.QuoteName(trigger.GetName(), aDialect, aQuoteSQL));
				statements.Add(trigger.Statements);
			}
			return (string[])statements.ToArray(typeof(string));
		}
	}
}

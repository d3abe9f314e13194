/*
 * Adds trigger overloads to the procedure generator. They go through the same dialect-chosen
 * decorator, so setDialect must be called before any of them.
 */
using ERModel;

namespace ERToDB
{
	public class TriggerDDLGenerator : ProcedureDDLGenerator
	{	
		public System.String[] GenerateCreateDDL(ERTrigger[] aTriggers, int aQuoteSQL)
		{
			return GetDecorator().DecorateCreateSQL(aTriggers, GetDialect(), aQuoteSQL);
		}
	
		public System.String[] GenerateDropDDL(ERTrigger[] aTrigger, int aQuoteSQL)
		{
			return GetDecorator().DecorateDropSQL(aTrigger, GetDialect(), aQuoteSQL);
		}

		public System.String[] GenerateUpdateDDL(ERTrigger[] aTrigger, int aQuoteSQL)
		{
			return GetDecorator().DecorateAlterSQL(aTrigger, GetDialect(), aQuoteSQL);
		}
	
	}
}

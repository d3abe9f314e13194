/*
 * Generates create, drop and alter DDL for procedures by passing them to a database-specific
 * Decorator chosen from the NHibernate dialect. setDialect must be called first, because it sets
 * both the dialect and the decorator, and the Generate methods use _decorator directly.
 */
using ERModel;
using ERToDB.Decorators;
using NHibernate.Dialect;

namespace ERToDB
{
	public class ProcedureDDLGenerator
	{
		private Dialect _dialect;
		private Decorator _decorator;

		public Dialect GetDialect()
		{
			return _dialect;
		}
		/// <summary>
		/// Setting the dialect also rebuilds the decorator, which keeps the two matched.
		/// </summary>
		public void setDialect(Dialect aDialect)
		{
			_dialect = aDialect;
			_decorator = GetSQLDecorator(aDialect);
		}
		
		public Decorator GetDecorator()
		{
			return _decorator;
		}
		
		
		// constructor
		public ProcedureDDLGenerator()
		{
		}
		
		public System.String[] GenerateCreateDDL(ERProcedure[] aProcedures, int aQuoteSQL)
		{
			return _decorator.DecorateCreateSQL(aProcedures, _dialect, aQuoteSQL);
		}
		
		public System.String[] GenerateDropDDL(ERProcedure[] aProcedures, int aQuoteSQL)
		{
			return _decorator.DecorateDropSQL(aProcedures, _dialect, aQuoteSQL);
		}
		
		public System.String[] GenerateUpdateDDL(ERProcedure[] aProcedures, int aQuoteSQL)
		{
			return _decorator.DecorateAlterSQL(aProcedures, _dialect, aQuoteSQL);		
		}
		
		
		/// <summary>
		/// Checks run top to bottom and the first `is` match wins, so a subclass of a listed
		/// dialect gets that dialect's decorator. Any other dialect gets StandardDecorator.
		/// </summary>
		public static Decorator GetSQLDecorator(Dialect aDialect)
		{			
			if (aDialect is MySQLDialect)
			{
				return new MySQLDecorator();
			}
			else if (aDialect is Oracle9iDialect)
			{
				return new OracleDecorator();
			}
			else if (aDialect is SybaseASE15Dialect)
			{
				return new SybaseDecorator();
			}
			else if (aDialect is PostgreSQLDialect)
			{
				return new PostgreSQLDecorator();
			}
			else
			{
				return new StandardDecorator();
			}
		}
	}
}

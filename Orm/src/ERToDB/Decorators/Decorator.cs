namespace ERToDB.Decorators
{
	/// <summary>
	/// Writes the create, drop and alter statements of procedures and triggers for one dialect.
	/// </summary>
	public interface Decorator
	{
		string[] DecorateCreateSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL);

		string[] DecorateDropSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL);

		string[] DecorateAlterSQL(ERModel.ERProcedure[] aProcedures, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL);

		string[] DecorateCreateSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL);

		string[] DecorateDropSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL);

		string[] DecorateAlterSQL(ERModel.ERTrigger[] aTriggers, NHibernate.Dialect.Dialect aDialect, int aQuoteSQL);
	}
}

/*
 * Uses StandardDecorator's behaviour unchanged; GetSQLDecorator picks it for SybaseASE15Dialect.
 */
using NHibernate.Dialect;
using ERModel;

namespace ERToDB.Decorators
{
	public class SybaseDecorator : StandardDecorator
	{
		public SybaseDecorator()
		{
		}
	}
}

/*
 * Adds an equality restriction on a boolean property to the wrapped NHibernate criteria.
 */
using System;

namespace Orm.Criteria
{
	public class BooleanExpression : AbstractORMExpression
	{
		public BooleanExpression(System.String aName, NHibernate.ICriteria aCriteria) : base(aName, aCriteria)
		{
		}
		
		public void Eq(System.Boolean aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Eq(PropName, aValue));
		}
	}
}

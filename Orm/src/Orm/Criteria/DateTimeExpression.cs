/*
 * Adds date and time restrictions on one property to the shared criteria: exact match, inclusive
 * range, or membership in a list.
 */
using System;

namespace Orm.Criteria
{
	/// <summary>
	/// Summary description for DateTimeExpression.
	/// </summary>
	public class DateTimeExpression : AbstractORMExpression
	{
		public DateTimeExpression(string aName, NHibernate.ICriteria aCriteria): base(aName, aCriteria)
		{
		}

		public void Eq(DateTime aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Eq(PropName, aValue));
		}

		/// <summary>
		/// Between is inclusive at both ends and expects the lower bound first.
		/// </summary>
		public void Between(DateTime aValue1, DateTime aValue2)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Between(PropName, aValue1, aValue2));
		}

		public void In(DateTime[] aValues)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.In(PropName, aValues));
		}
	}
}

/*
 * Adds 64-bit integer comparisons on one property to the shared criteria, each call becoming
 * another AND condition.
 */
using System;

namespace Orm.Criteria
{
	/// <summary>
	/// Summary description for Int64Expression.
	/// </summary>
	public class Int64Expression : AbstractORMExpression
	{
		public Int64Expression(string aName, NHibernate.ICriteria aCriteria): base(aName, aCriteria)
		{
		}

		public void Eq(Int64 aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Eq(PropName, aValue));
		}

		/// <summary>
		/// Gt is strict and Ge inclusive: with value 5, Gt matches 6 and up, while Ge matches 5 and
		/// up.
		/// </summary>
		public void Gt(Int64 aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Gt(PropName, aValue));
		}

		public void Ge(Int64 aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Ge(PropName, aValue));
		}

		public void Lt(Int64 aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Lt(PropName, aValue));
		}

		public void In(Int64[] aValues)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.In(PropName, aValues));
		}
	}
}

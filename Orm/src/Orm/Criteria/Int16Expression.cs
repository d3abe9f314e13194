/*
 * Each method builds one NHibernate Restrictions comparison of PropName against a short value or
 * array and hands it to AddCriteria.
 */
using System;
using NHibernate.Criterion;

namespace Orm.Criteria
{	
	public class Int16Expression : AbstractORMExpression
	{		
		public Int16Expression(System.String aName, NHibernate.ICriteria aCriteria) : base(aName, aCriteria)
		{
		}
		
		public void Eq(System.Int16 aValue)
		{
			AddCriteria(Restrictions.Eq(PropName, aValue));
		}
		
		public void Gt(System.Int16 aValue)
		{
			AddCriteria(Restrictions.Gt(PropName, aValue));
		}
		
		public void Ge(System.Int16 aValue)
		{
			AddCriteria(Restrictions.Ge(PropName, aValue));
		}
		
		public void Lt(System.Int16 aValue)
		{
			AddCriteria(Restrictions.Lt(PropName, aValue));
		}
		
		/// <summary>
		/// Restrictions.In matches a property equal to any element of aValues.
		/// </summary>
		public void In(System.Int16[] aValues)
		{
			AddCriteria(Restrictions.In(PropName, aValues));
		}
	}
}

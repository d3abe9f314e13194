/*
 * Each method builds one NHibernate Restrictions comparison of PropName against a float value or
 * array and hands it to AddCriteria.
 */
using System;
using NHibernate.Criterion;

namespace Orm.Criteria
{	
	
	public class SingleExpression : AbstractORMExpression
	{		
		public SingleExpression(System.String aName, NHibernate.ICriteria aCriteria) : base(aName, aCriteria)
		{
		}
		
		public void Eq(System.Single aValue)
		{
			AddCriteria(Restrictions.Eq(PropName, aValue));
		}
		
		public void Gt(System.Single aValue)
		{
			AddCriteria(Restrictions.Gt(PropName, aValue));
		}
		
		public void Ge(System.Single aValue)
		{
			AddCriteria(Restrictions.Ge(PropName, aValue));
		}
		
		public void Lt(System.Single aValue)
		{
			AddCriteria(Restrictions.Lt(PropName, aValue));
		}
		
		/// <summary>
		/// Restrictions.In matches a property equal to any element of aValues.
		/// </summary>
		public void In(System.Single[] aValues)
		{
			AddCriteria(Restrictions.In(PropName, aValues));
		}
	}
}

/*
 * Base for typed restriction builders bound to one property name and one criteria object. Each
 * call adds a restriction or an ordering to that shared criteria, so successive calls combine as
 * AND conditions.
 */
namespace Orm.Criteria
{
	/// <summary>
	/// Summary description for AbstractORMExpression.
	/// </summary>
	public class AbstractORMExpression
	{
		private readonly NHibernate.ICriteria _criteria;
		private readonly string _propName;

		public AbstractORMExpression(string aName, NHibernate.ICriteria aCriteria)
		{
			_propName = aName;
			_criteria = aCriteria;
		}

		protected string PropName
		{
			get
			{
				return _propName;
			}
		}
	
		protected void AddCriteria(NHibernate.Criterion.ICriterion aCriterion)
		{
			_criteria.Add(aCriterion);
		}

		/// <summary>
		/// IsEmpty and IsNotEmpty test a mapped collection's size, unlike IsNull, which tests the
		/// value itself.
		/// </summary>
		public void IsEmpty()
		{
			AddCriteria(NHibernate.Criterion.Restrictions.IsEmpty(PropName));
		}

		public void IsNotEmpty()
		{
			AddCriteria(NHibernate.Criterion.Restrictions.IsNotEmpty(PropName));
		}

		public void IsNull()
		{
			AddCriteria(NHibernate.Criterion.Restrictions.IsNull(PropName));
		}

		public void IsNotNull()
		{
			AddCriteria(NHibernate.Criterion.Restrictions.IsNotNull(PropName));
		}

		/// <summary>
		/// Each call appends another order, so the first call sets the primary sort key.
		/// </summary>
		public void Order(bool aAscending)
		{
			NHibernate.Criterion.Order lOrder;
			if (aAscending)
			{
				lOrder = NHibernate.Criterion.Order.Asc(_propName);
			}
			else
			{
				lOrder = NHibernate.Criterion.Order.Desc(_propName);
			}
			_criteria.AddOrder(lOrder);
		}
	}
}

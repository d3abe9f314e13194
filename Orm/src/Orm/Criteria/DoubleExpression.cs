/*
 * Builds query restrictions on a double-valued property. Each method turns one comparison on the
 * stored property name into an NHibernate restriction and adds it to the criteria given at
 * construction, so calls made in sequence pile up on the same query.
 */
using NHibernate;
using NHibernate.Criterion;

namespace Orm.Criteria
{
	/// <summary>
	/// DoubleExpression
	/// </summary>
	public class DoubleExpression : AbstractORMExpression
	{

        public DoubleExpression(string aName, ICriteria aCriteria)
			: base(aName, aCriteria)
		{
		}


        public void Eq(double aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Eq(this.PropName, aValue));
		}

        public void Gt(double aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Gt(this.PropName, aValue));
		}

        public void Ge(double aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Ge(this.PropName, aValue));
		}

        public void Lt(double aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Lt(this.PropName, aValue));
		}

        /// <summary>
        /// The whole array becomes the value list of a single IN restriction on the property.
        /// </summary>
        public void In(double[] aValues)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.In(this.PropName, aValues));
		}

    }
}

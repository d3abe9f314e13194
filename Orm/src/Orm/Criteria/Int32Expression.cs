/*
 * Adds integer comparisons on one property to an NHibernate criteria query. Each call builds a
 * Restrictions criterion on PropName and passes it to the base class's AddCriteria.
 */
using NHibernate.Criterion;

namespace Orm.Criteria
{
    public class Int32Expression : AbstractORMExpression
    {
        public Int32Expression(string aName, NHibernate.ICriteria aCriteria)
            : base(aName, aCriteria)
        {
        }

        public void Eq(int aValue)
        {
            AddCriteria(Restrictions.Eq(PropName, aValue));
        }

        /// <summary>
        /// Gt and Lt are strict, while Ge includes the bound. No less-or-equal method is offered.
        /// </summary>
        public void Gt(int aValue)
        {
            AddCriteria(Restrictions.Gt(PropName, aValue));
        }

        public void Ge(int aValue)
        {
            AddCriteria(Restrictions.Ge(PropName, aValue));
        }

        public void Lt(int aValue)
        {
            AddCriteria(Restrictions.Lt(PropName, aValue));
        }

        public void In(int[] aValues)
        {
            AddCriteria(Restrictions.In(PropName, aValues));
        }
    }
}

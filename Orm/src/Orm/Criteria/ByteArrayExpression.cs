/*
 * Adds equality restrictions for a byte array property to the shared criteria, besides the
 * inherited null, empty and ordering calls.
 */
namespace Orm.Criteria
{
	/// <summary>
	/// Summary description for ByteArrayExpression.
	/// </summary>
	public class ByteArrayExpression : AbstractORMExpression
	{
		public ByteArrayExpression(string aName, NHibernate.ICriteria aCriteria): base(aName, aCriteria)
		{
		}

		public void Eq(byte[] aValue)
		{
			AddCriteria(NHibernate.Criterion.Restrictions.Eq(PropName, aValue));
		}
	}
}

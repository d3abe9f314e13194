/*
 * Typed wrappers over AbstractORMExpression for string, decimal, char and byte properties. Each
 * method turns its argument into the matching NHibernate Restrictions criterion on PropName and
 * hands it to AddCriteria, so a caller adds one condition per call. The parameter types limit
 * which values each property accepts.
 */
using NHibernate;
using NHibernate.Criterion;

namespace Orm.Criteria
{
	public class StringExpression : AbstractORMExpression
	{
		public StringExpression(string aName, ICriteria aCriteria) : base(aName, aCriteria)
		{
		}

		public void Eq(string aValue)
		{
			AddCriteria(Restrictions.Eq(PropName, aValue));
		}

		/// <summary>
		/// The value is used as the pattern as given, so any SQL wildcards must already be part of
		/// aValue.
		/// </summary>
		public void Like(string aValue)
		{
			AddCriteria(Restrictions.Like(PropName, aValue));
		}

		/// <summary>
		/// Same pattern handling as Like, but matching ignores letter case.
		/// </summary>
		public void InsensitiveLike(string aValue)
		{
			AddCriteria(Restrictions.InsensitiveLike(PropName, aValue));
		}
	}

	public class DecimalExpression : AbstractORMExpression
	{
		public DecimalExpression(string aName, ICriteria aCriteria) : base(aName, aCriteria)
		{
		}

		public void Eq(decimal aValue)
		{
			AddCriteria(Restrictions.Eq(PropName, aValue));
		}

		public void Gt(decimal aValue)
		{
			AddCriteria(Restrictions.Gt(PropName, aValue));
		}

		public void Ge(decimal aValue)
		{
			AddCriteria(Restrictions.Ge(PropName, aValue));
		}

		public void Lt(decimal aValue)
		{
			AddCriteria(Restrictions.Lt(PropName, aValue));
		}

		/// <summary>
		/// SQL BETWEEN includes both ends, so Between(1, 5) matches 1 and 5 as well as the values
		/// between.
		/// </summary>
		public void Between(decimal aValue1, decimal aValue2)
		{
			AddCriteria(Restrictions.Between(PropName, aValue1, aValue2));
		}

		/// <summary>
		/// Each array element becomes one entry in the SQL IN list.
		/// </summary>
		public void In(decimal[] aValues)
		{
			AddCriteria(Restrictions.In(PropName, aValues));
		}
	}

	public class CharExpression : AbstractORMExpression
	{
		public CharExpression(string aName, ICriteria aCriteria) : base(aName, aCriteria)
		{
		}

		public void Eq(char aValue)
		{
			AddCriteria(Restrictions.Eq(PropName, aValue));
		}

		public void In(char[] aValues)
		{
			AddCriteria(Restrictions.In(PropName, aValues));
		}
	}

	public class ByteExpression : AbstractORMExpression
	{
		public ByteExpression(string aName, ICriteria aCriteria) : base(aName, aCriteria)
		{
		}

		public void Eq(byte aValue)
		{
			AddCriteria(Restrictions.Eq(PropName, aValue));
		}

		public void Gt(byte aValue)
		{
			AddCriteria(Restrictions.Gt(PropName, aValue));
		}

		public void Ge(byte aValue)
		{
			AddCriteria(Restrictions.Ge(PropName, aValue));
		}

		public void Lt(byte aValue)
		{
			AddCriteria(Restrictions.Lt(PropName, aValue));
		}

		/// <summary>
		/// The byte array holds candidate values for the IN list, not binary data.
		/// </summary>
		public void In(byte[] aValues)
		{
			AddCriteria(Restrictions.In(PropName, aValues));
		}
	}
}

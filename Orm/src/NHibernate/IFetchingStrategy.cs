using Iesi.Collections;

namespace NHibernate
{
	/// <summary>
	/// Defines how to "Fetch" (OUTER JOIN) mapped entities
	/// </summary>
	public interface IFetchingStrategy<T>
	{
		/// <summary>
		/// Adds outer-join fetches to the given criteria and returns the criteria.
		/// </summary>
		ICriteria AddFetchJoinTo(ICriteria criteria);
	}
}

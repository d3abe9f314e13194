/*
 * Join builder that rejects full outer joins with an AssertionFailure and passes every other join
 * type unchanged to the ANSI join logic.
 */
namespace NHibernate.SqlCommand
{
	/// <summary> 
	/// Represents a <tt>CacheSQL</tt> join fragment
	/// </summary>
	public class CacheJoinFragment : ANSIJoinFragment
	{
		public override void AddJoin(string tableName, string alias, string[] fkColumns, string[]pkColumns, JoinType joinType, SqlString on)
		{
			if (joinType == JoinType.FullJoin)
			{	
				throw new AssertionFailure("Cache does not support full outer joins");
			}
			base.AddJoin(tableName, alias, fkColumns, pkColumns, joinType, on);
		}
    }
}

using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;

namespace RM.Entities.Data
{
	/// <summary>
	/// Manager class for performing data operations.
	/// </summary>
	public class CandidateManager : BaseManager
	{
		/// <summary>
		/// Fetches all Candidate(s).
		/// </summary>
		/// <returns>List of Candidates.</returns>
		public IList< Candidate > GetAll()
		{
			using ( ISession session = DataManager.SessionFactory.OpenSession() )
			{
				ICriteria crit = session.CreateCriteria( typeof( Candidate ) );

				// Sorted by FirstName ascending; candidates with the same first name come back in
				// no fixed order.
				return crit.AddOrder( new Order( "FirstName", true ) ).List< Candidate >();
			}
		}

		/// <summary>
		/// Gets all candidates by search..
		/// </summary>
		/// <param name="searchString">Search string.</param>
		/// <returns>List of Candidate(s).</returns>
		public IList<Candidate> GetAllBySearch( string searchString )
		{
			using ( ISession session = DataManager.SessionFactory.OpenSession() )
			{
				ICriteria crit = session.CreateCriteria( typeof( Candidate ) );

				// Prefix match on first, last or full name; "An" matches "Anita" or a last name
				// "Anand". A null LastName or FullName simply doesn't match that branch.
				crit.Add(
					Restrictions.Or (
						Restrictions.Or( 
							Restrictions.Like( "FirstName", searchString, MatchMode.Start ),
							Restrictions.Like( "LastName", searchString, MatchMode.Start ) ),
						Restrictions.Like( "FullName", searchString, MatchMode.Start ) )
				);

				// The results use the same FirstName order as GetAll.
				return crit.AddOrder( new Order( "FirstName", true ) ).List< Candidate >();
			}
		}
	}
}

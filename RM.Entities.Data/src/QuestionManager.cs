using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;

namespace RM.Entities.Data
{
	/// <summary>
	/// Manager class for performing data operations.
	/// </summary>
	public class QuestionManager : BaseManager
	{
		/// <summary>
		/// Fetches all Question(s).
		/// </summary>
		/// <returns>List of Questions.</returns>
		public IList< Question > GetAll()
		{
			using ( ISession session = DataManager.SessionFactory.OpenSession() )
			{
				ICriteria crit = session.CreateCriteria( typeof( Question ) );

				// Sorted by Experience ascending; the session closes on return, so the list must
				// be fully loaded by then.
				return crit.AddOrder( new Order( "Experience", true ) ).List< Question >();
			}
		}

		/// <summary>
		/// Gets all questions by search.
		/// </summary>
		/// <param name="searchString">Search string.</param>
		/// <returns>List of Question(s).</returns>
		public IList< Question > GetAllBySearch( string searchString )
		{
			using ( ISession session = DataManager.SessionFactory.OpenSession() )
			{
				ICriteria crit = session.CreateCriteria( typeof( Question ) );

				// Prefix match on either Language or Technology; "C" matches "C#" and "CSS". An
				// empty string matches every row.
				crit.Add(
					Restrictions.Or (
						 Restrictions.Like( "Language", searchString, MatchMode.Start ),
						 Restrictions.Like( "Technology", searchString, MatchMode.Start ) )
				);

				// The same ascending Experience order as GetAll, so both lists sort alike.
				return crit.AddOrder( new Order( "Experience", true ) ).List< Question >();
			}
		}
	}
}

using NHibernate;
using NHibernate.Criterion;

namespace RM.Entities.Data
{
	/// <summary>
	/// Manager class for performing data operations.
	/// </summary>
	public class BaseManager
	{
		/// <summary>
		/// Fetched an entity T.
		/// </summary>
		/// <param name="Id">Unique Id for T.</param>
		/// <returns>T Entity.</returns>
		public T GetById< T >( int Id )
		{
			// Each call opens and disposes its own session, so the returned entity is detached and
			// its lazy members cannot load afterwards.
			using ( ISession session = DataManager.SessionFactory.OpenSession() )
			{
				ICriteria crit = session.CreateCriteria( typeof( T ) );

				crit.Add( Restrictions.Eq( "Id", Id ) );
				crit.SetMaxResults( 1 );
				// Returns default(T), null for entities, when no row matches the Id.
				return ( T )crit.UniqueResult();
			}
		}

		/// <summary>
		/// Saves the specified entity.
		/// </summary>
		/// <param name="entity">Entity to save.</param>
		public void Save< T >( T entity )
		{
			using ( ISession session = DataManager.SessionFactory.OpenSession() )
			{
				// SaveOrUpdate inserts or updates depending on whether the entity's identifier
				// looks unsaved; Flush writes it before the session closes.
				session.SaveOrUpdate( entity );
				session.Flush();
				session.Close();
			}
		}

		/// <summary>
		/// Updates the specified entity.
		/// </summary>
		/// <param name="entity">Entity to be updated.</param>
		public void Update< T >( T entity )
		{
			using ( ISession session = DataManager.SessionFactory.OpenSession() )
			{
				// Update assumes the row already exists; with no transaction, Flush writes the
				// change directly.
				session.Update( entity );
				session.Flush();
			}
		}
	}
}

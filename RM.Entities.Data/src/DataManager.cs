using System;
using System.Reflection;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.Tool.hbm2ddl;

namespace RM.Entities.Data
{
	/// <summary>
	/// Manager class for performing data operations.
	/// </summary>
	public class DataManager
	{
		#region Properties

		/// <summary>
		/// DB Session Factory.
		/// </summary>
		public static ISessionFactory SessionFactory = CreateSessionFactory();

		#endregion

		/// <summary>
		/// Setups the DB.
		/// </summary>
		public void SetupDB()
		{
			// Building this factory runs BuildSchema as a side effect; the factory itself is only
			// closed and disposed afterwards.
			var sessionFactory = CreateSessionFactoryForDBSetup();
			sessionFactory.Close();
			sessionFactory.Dispose();
		}

		#region Create SessionFactory

		/// <summary>
		/// Creates the DB session factory.
		/// </summary>
		/// <returns>DB session factory.</returns>
		private static ISessionFactory CreateSessionFactory()
		{
			try
			{
				// The path adds bin\ to the base directory, unlike the setup factory, so it fits a
				// web host whose assemblies sit under bin.
				var entityMapAssembly = Assembly.LoadFrom( AppDomain.CurrentDomain.BaseDirectory +  @"bin\RM.Entities.Data.dll" );

				return Fluently.Configure()
					.Database( MsSqlConfiguration.MsSql2008
						.ConnectionString( c => c.FromConnectionStringWithKey( "DevDB" ) ) )
					.Mappings( m =>
						m.FluentMappings.AddFromAssembly( entityMapAssembly ) )
					.BuildSessionFactory();
			}
			catch ( Exception ex )
			{
				// A failure leaves SessionFactory null, so that SetupDB still runs where the
				// assemblies sit beside the executable; its cause goes to standard error, since
				// every manager call then throws a NullReferenceException when it opens a session.
				Console.Error.WriteLine( ex );
				return null;
			}
		}

		/// <summary>
		/// Creates the DB session factory for DB setup.
		/// </summary>
		/// <returns>DB session factory for database setup.</returns>
		private static ISessionFactory CreateSessionFactoryForDBSetup()
		{
			// Loads the assembly straight from the base directory, for a host where the assemblies
			// sit beside the executable.
			var entityMapAssembly = Assembly.LoadFrom( AppDomain.CurrentDomain.BaseDirectory + @"RM.Entities.Data.dll" );

			return Fluently.Configure()
				.Database( MsSqlConfiguration.MsSql2008
					.ConnectionString( c => c.FromConnectionStringWithKey( "DevDB" ) ) )
				.Mappings( m =>
					m.FluentMappings.AddFromAssembly( entityMapAssembly ) )
				.ExposeConfiguration( BuildSchema )
				.BuildSessionFactory();
		}

		/// <summary>
		/// Builds the DB Schema.
		/// </summary>
		/// <param name="config">Configuration object containing database config setting.</param>
		private static void BuildSchema( NHibernate.Cfg.Configuration config )
		{
			// Create(false, true) runs the drop and create scripts on the database without echoing
			// them, so existing tables and their data are lost.
			new SchemaExport( config ).Create( false, true );
		}

		#endregion
	}
}

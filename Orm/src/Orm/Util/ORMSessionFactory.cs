/*
 * Builds one NHibernate session factory from a Configuration and opens sessions that all share a
 * single ORMInterceptor. NHibernate failures while opening a session are wrapped in
 * PersistentException.
 */
using System.Data;
using NHibernate;
using NHibernate.Cfg;

namespace Orm.Util
{
	public class ORMSessionFactory
	{
		private Configuration _cfg;
		private ISessionFactory _sessionFactory;
		private readonly ORMInterceptor _interceptor;

		public ORMSessionFactory(Configuration cfg)
		{
			this._cfg = cfg;
			// Built in the constructor, so a configuration error raises HibernateException here,
			// unwrapped, rather than at the first session.
			this._sessionFactory = _cfg.BuildSessionFactory();			
			this._interceptor = new ORMInterceptor(_cfg);
		}
		
		public ISession createSession()
		{
			try
			{					
				return _sessionFactory.OpenSession(_interceptor);
			}
			catch (HibernateException e)
			{
				throw new PersistentException(e);
			}
		}
		
		public ISession createSession(IDbConnection conn)
		{
			try
			{					
				// The cast requires conn to be a DbConnection; any other IDbConnection throws
				// InvalidCastException, which is not wrapped.
				return _sessionFactory.WithOptions().Connection((System.Data.Common.DbConnection)conn).Interceptor(_interceptor).OpenSession();
			}
			catch (HibernateException e)
			{
				throw new PersistentException(e);
			}
		}
		
		public Configuration Cfg
		{
			get
			{
				return _cfg;
			}			
		}
		
		public ORMInterceptor Interceptor
		{
			get
			{
				return _interceptor;
			}
		}		
	}
}

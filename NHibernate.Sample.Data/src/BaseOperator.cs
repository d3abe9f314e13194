using NHibernate;
using NHibernate.Cfg;
namespace NHibernate.Sample.Data
{
	/// <summary>
	/// Summary description for BaseOperator.
	/// </summary>
	public class BaseOperator : System.IDisposable
	{
		public ISession Session { get { return this.m_Session; } }
		private ISession m_Session;
		private ISessionFactory m_SessionFactory;
        
		/// <summary>
		/// Each instance builds its own session factory from the config file and opens one session
		/// that it holds until Dispose.
		/// </summary>
		public BaseOperator()
		{
			Configuration configuration = new Configuration();
			// The path is resolved relative to the working directory, so the config file must be
			// present there or construction fails.
			this.m_SessionFactory =configuration.Configure("Config/hibernate.cfg.xml").BuildSessionFactory();  
			this.m_Session = this.m_SessionFactory.OpenSession();
		}

		public void Dispose()
		{
			this.m_Session.Dispose();
			this.m_SessionFactory.Dispose();
		}
	}
}

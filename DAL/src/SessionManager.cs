/*
 * Builds one session factory from the default NHibernate configuration when constructed, then
 * opens a new session on each GetSession call.
 */
using NHibernate;
using NHibernate.Cfg;

namespace DAL
{
    public class SessionManager
    {
        private readonly ISessionFactory _sessionFactory;

        public SessionManager()
        {
            _sessionFactory = new Configuration().Configure().BuildSessionFactory();
        }

        public ISession GetSession()
        {
            return _sessionFactory.OpenSession();
        }
    }
}

/*
 * Hands out a new PersistentSession on every GetSession call and remembers each one, so
 * DisposeSession can close every still-open session and forget them all. The session factory is
 * built once from the configuration. NHibernate failures become PersistentException with a fixed
 * message and no inner exception.
 */
using System.Collections;

using NHibernate;
using NHibernate.Cfg;

namespace Orm.Util
{
    public class UserDefinedSessionController : SessionController
    {
        public UserDefinedSessionController(NHibernate.Cfg.Configuration cfg)
        {
            try
            {
                _sessionFactory = new ORMSessionFactory(cfg);
                _sessions = new ArrayList();
            }
            catch (HibernateException)
            {
                throw new PersistentException("Failed to create ThreadBaseSessionController");
            }
        }
        ORMSessionFactory _sessionFactory;

        /// <summary>
        /// Every session returned since the last DisposeSession, whether it is still open or not.
        /// </summary>
        ArrayList _sessions;

        public PersistentSession GetSession()
        {
            try
            {
                PersistentSession session = new PersistentSession(_sessionFactory.createSession(), _sessionFactory.Cfg);

                _sessions.Add(session);

                return session;
            }
            catch (HibernateException)
            {
                throw new PersistentException("Failed to create PersistentSession");
            }
        }

        public void DisposeSession()
        {
            IEnumerator it = _sessions.GetEnumerator();

            while (it.MoveNext())
            {
                PersistentSession session = (PersistentSession)it.Current;
                // Sessions that callers already closed are skipped rather than closed a second
                // time.
                if (session != null && session.IsOpen)
                {
                    session.Close();
                }
            }
            // Emptying the list afterwards means the next DisposeSession only handles sessions
            // created since this call.
            _sessions.Clear();
        }

        public ORMInterceptor Interceptor
        {
            get 
            {
                return _sessionFactory.Interceptor;
            }
        }

    }
}

/*
 * Shares one PersistentSession across all callers of a controller instance. GetSession reuses the
 * current session while it is open and otherwise creates a new one from a session factory built
 * once from the configuration. DisposeSession closes that session and forgets it. NHibernate
 * exceptions from factory or session creation are wrapped in PersistentException with the cause
 * kept.
 */
using NHibernate;
using NHibernate.Cfg;

using System.Runtime.CompilerServices;

namespace Orm.Util
{
    public class AppBaseSessionController : SessionController
    {
        public AppBaseSessionController(NHibernate.Cfg.Configuration cfg)
        {
            try
            {
                _sessionFactory = new ORMSessionFactory(cfg);
            }
            catch (HibernateException e)
            {
                throw new PersistentException(e);
            }
        }

        ORMSessionFactory _sessionFactory;

        private PersistentSession _session;

        /// <summary>
        /// Synchronized, so two threads that both find no session cannot each create one.
        /// DisposeSession is synchronized too, so it never clears a session being handed out.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public PersistentSession GetSession()
        {
            // A session that callers have already closed is replaced, so GetSession always returns
            // an open one or throws.
            if (_session == null || !_session.IsOpen)
            {
                try
                {
                    _session = new PersistentSession(_sessionFactory.createSession(), _sessionFactory.Cfg);
                }
                catch (HibernateException e)
                {
                    throw new PersistentException(e);
                }
            }

            return _session;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void DisposeSession()
        {
            if (_session != null)
            {
                _session.Close();
                // Clearing the field makes the next GetSession create a fresh session.
                _session = null;
            }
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

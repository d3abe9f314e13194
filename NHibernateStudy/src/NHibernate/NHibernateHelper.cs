/*
 * Lazily builds one shared NHibernate session factory from the XML file under
 * NHibernateConfiguration and opens sessions from it. OpenSession goes through the SessionFactory
 * property, which creates the factory on first use and returns that same instance afterwards.
 */
using NHibernate;
using NHibernate.Cfg;
using System;


namespace NHibernate
{
    public class NHibernateHelper
    {
        static object _myLocker = new object();
        private static ISessionFactory _sessionFactory;
        private static ISessionFactory SessionFactory
        {
            get
            {
                //加双层锁保证多线程下的安全
                if (_sessionFactory == null)
                {
                    lock (_myLocker)
                    {
                        // Rechecked inside the lock so that threads which waited while another
                        // thread built the factory do not build a second one.
                        if (_sessionFactory == null)
                        {
                            _sessionFactory = new Configuration().Configure("NHibernateConfiguration/NHibernate.cfg.xml").BuildSessionFactory();
                        }
                    }
                }
                return _sessionFactory;
            }
        }
        public static ISession OpenSession()
        {
            try
            {
                return SessionFactory.OpenSession();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}

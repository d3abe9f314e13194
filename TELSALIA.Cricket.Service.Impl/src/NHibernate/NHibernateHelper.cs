/*
 * Keeps one cached NHibernate session factory per entity type and wraps single-object persistence
 * in extension methods that the service classes call. Each extension opens a session from
 * NHibernateHelper<T>, does one operation, commits if it writes, and disposes the session before
 * it returns. T selects the factory and the entity type to query. The object being saved, updated
 * or deleted is passed as the receiver.
 */
using System.Collections.Generic;
using TELSALIA.Cricket.Entities;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;

namespace TELSALIA.Cricket.Service.Impl.NHibernate
{
    public class NHibernateHelper<T>
    {
        /// <summary>
        /// Static fields of a generic class exist once per constructed type.
        /// NHibernateHelper&lt;Player&gt; and NHibernateHelper&lt;Team&gt; therefore each build and
        /// hold their own factory.
        /// </summary>
        static ISessionFactory _sessionFactory;
        private static ISessionFactory SessionFactory
        {
            get
            {
                if (_sessionFactory == null)
                {
                    var configuration = new Configuration();
                    configuration.Configure();
                    // Mapping resources are loaded from the assembly that declares T. Settings
                    // come from the default source that Configure reads.
                    configuration.AddAssembly(typeof (T).Assembly);
                   
                    _sessionFactory = configuration.BuildSessionFactory();
                }
                return _sessionFactory;
            }
        }
        
        public static ISession OpenSession()
        {
            return SessionFactory.OpenSession();
        }

    }

    public static class Extensions
    {
        public static object Add<T>(this object o)
        {
            using (var session = NHibernateHelper<T>.OpenSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    // Save returns the generated identifier. The services cast it to int, so
                    // mapped ids are expected to be integers.
                    var id = session.Save(o);
                    transaction.Commit();
                    return id;
                }
            }
        }

        public static void Update<T>(this object o)
        {
            using (var session = NHibernateHelper<T>.OpenSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    session.Update(o);
                    transaction.Commit();
                }
            }
        }

        public static void Delete<T>(this object o)
        {
            using (var session = NHibernateHelper<T>.OpenSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    session.Delete(o);
                    transaction.Commit();
                }
            }
        }

        public static object GetByName<T>(this string name)
        {
            using (var session = NHibernateHelper<T>.OpenSession())
            {
                // UniqueResult returns null when no row has this Name and throws when more than
                // one row does.
                T obj = session.CreateCriteria(typeof(T))
                         .Add(Restrictions.Eq("Name", name))
                         .UniqueResult<T>();
                return obj;
            }
        }

        public static object GetById<T>(this object ID)
        {
            using (var session = NHibernateHelper<T>.OpenSession())
            {
                // Get returns null for an id with no row, and the services' Delete methods use
                // that null to skip missing records.
                return session.Get<T>(ID);
            }
        }

        public static IEnumerable<T> GetAll<T>(this object o)
        {
            using (var session = NHibernateHelper<T>.OpenSession())
            {
                // The query has no restriction, so it returns every stored T. List reads all the
                // rows before the session is disposed.
                IList<T> entities = session.CreateCriteria(typeof(T))
                 .List<T>();
                return entities;
            }
        }
    }
}

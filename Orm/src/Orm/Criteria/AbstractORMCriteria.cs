/*
 * Wraps an NHibernate criteria query and passes each call through to it, so query behaviour,
 * paging and caching all come from the wrapped object. The class is abstract, so a subclass hands
 * the inner criteria to the constructor. The only state is the inner criteria: the Set, Add and
 * Create members change it, and List, UniqueResult, their async forms and the Future members run
 * the query it holds at that moment. Setup calls therefore have to come before the call that
 * executes the query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Iesi.Collections.Generic;
using NHibernate;
using NHibernate.SqlCommand;
using NHibernate.Transform;
using NHibernate.Criterion;

namespace Orm.Criteria
{
    /// <summary>
    /// Forwards every ICriteria member to the wrapped criteria. Fluent calls return what the
    /// wrapped criteria returns, so a chained call goes on to the inner criteria, not back to this
    /// wrapper.
    /// </summary>
    public abstract class AbstractORMCriteria : NHibernate.ICriteria, ICloneable
    {
        /// <summary>
        /// Set once by the constructor and never replaced. A null here is not checked, so it fails
        /// only when a member is first called.
        /// </summary>
        private readonly NHibernate.ICriteria _criteria;

        public AbstractORMCriteria(NHibernate.ICriteria aCriteria)
        {
            // Only the reference is stored, so changes made to aCriteria through any other
            // reference also show up through this wrapper.
            _criteria = aCriteria;
        }

        public string Alias
        {
            // Read from the inner criteria on every call; the wrapper never caches it.
            get { return _criteria.Alias; }
        }

        public ICriteria SetMaxResults(int maxResults)
        {
            // The value is not checked here, so a zero or negative limit is handled by the inner
            // criteria.
            return _criteria.SetMaxResults(maxResults);
        }

        public ICriteria SetFirstResult(int firstResult)
        {
            // Used with SetMaxResults for paging. For example, a first result of 20 and a maximum
            // of 10 return the rows at zero-based positions 20 to 29.
            return _criteria.SetFirstResult(firstResult);
        }

        public ICriteria SetTimeout(int timeout)
        {
            return _criteria.SetTimeout(timeout);
        }

        public ICriteria Add(ICriterion expression)
        {
            // Each added restriction is kept by the inner criteria, and NHibernate combines
            // restrictions added this way with AND.
            return _criteria.Add(expression);
        }

        public ICriteria AddOrder(Order order)
        {
            return _criteria.AddOrder(order);
        }

        public IList List()
        {
            // Executes the query with every setting made so far. The wrapper adds no filtering or
            // ordering of its own.
            return _criteria.List();
        }

        public void List(IList results)
        {
            // Fills the caller's list instead of returning a new one, so the caller owns the list
            // and any items already in it.
            _criteria.List(results);
        }

        public IList<T> List<T>()
        {
            return _criteria.List<T>();
        }

        public T UniqueResult<T>()
        {
            return _criteria.UniqueResult<T>();
        }

        public Task<IList> ListAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The token is passed through as given. The default token can never be cancelled, so
            // omitting it means the query cannot be cancelled.
            return _criteria.ListAsync(cancellationToken);
        }

        public Task ListAsync(IList results, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _criteria.ListAsync(results, cancellationToken);
        }

        public Task<IList<T>> ListAsync<T>(CancellationToken cancellationToken = default(CancellationToken))
        {
            return _criteria.ListAsync<T>(cancellationToken);
        }

        public Task<T> UniqueResultAsync<T>(CancellationToken cancellationToken = default(CancellationToken))
        {
            return _criteria.UniqueResultAsync<T>(cancellationToken);
        }

        public Task<object> UniqueResultAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return _criteria.UniqueResultAsync(cancellationToken);
        }

        public bool IsReadOnlyInitialized
        {
            // Reports whether read-only mode was set on this query, as distinct from IsReadOnly,
            // which can also come from the session default.
            get { return _criteria.IsReadOnlyInitialized; }
        }

        public bool IsReadOnly
        {
            get { return _criteria.IsReadOnly; }
        }

        public ICriteria SetReadOnly(bool readOnly)
        {
            return _criteria.SetReadOnly(readOnly);
        }

        public ICriteria SetFetchMode(string associationPath, FetchMode mode)
        {
            return _criteria.SetFetchMode(associationPath, mode);
        }

        public ICriteria SetLockMode(LockMode lockMode)
        {
            return _criteria.SetLockMode(lockMode);
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be reached through an
        /// ICriteria reference.
        /// </summary>
        ICriteria ICriteria.SetLockMode(string alias, LockMode lockMode)
        {
            return _criteria.SetLockMode(alias, lockMode);
        }

        public object UniqueResult()
        {
            return _criteria.UniqueResult();
        }

        public ICriteria CreateAlias(string associationPath, string alias)
        {
            // Returns the same criteria it was called on, so later restrictions can refer to the
            // new alias from the root query.
            return _criteria.CreateAlias(associationPath, alias);
        }

        public ICriteria CreateAlias(string associationPath, string alias, JoinType joinType)
        {
            return _criteria.CreateAlias(associationPath, alias, joinType);
        }

        public ICriteria CreateAlias(string associationPath, string alias, JoinType joinType, ICriterion withClause)
        {
            return _criteria.CreateAlias(associationPath, alias, joinType, withClause);
        }

        public ICriteria CreateCriteria(string associationPath, string alias, JoinType joinType, ICriterion withClause)
        {
            // Unlike CreateAlias, this returns a new sub-criteria rooted at the association, so
            // restrictions chained on it apply to the joined entity.
            return _criteria.CreateCriteria(associationPath, alias, joinType, withClause);
        }

        public ICriteria CreateCriteria(string associationPath)
        {
            return _criteria.CreateCriteria(associationPath);
        }

        /// <summary>
        /// This is an explicit interface implementation, like the alias-based SetLockMode; callers
        /// need an ICriteria reference to use it.
        /// </summary>
        ICriteria ICriteria.CreateCriteria(string associationPath, string alias)
        {
            return _criteria.CreateCriteria(associationPath, alias);
        }

        public ICriteria CreateCriteria(string associationPath, string alias, JoinType joinType)
        {
            return _criteria.CreateCriteria(associationPath, alias, joinType);
        }

        public ICriteria CreateCriteria(string associationPath, JoinType joinType)
        {
            return _criteria.CreateCriteria(associationPath, joinType);
        }

        public ICriteria SetResultTransformer(IResultTransformer resultTransformer)
        {
            return _criteria.SetResultTransformer(resultTransformer);
        }

        public ICriteria SetCacheable(bool cacheable)
        {
            return _criteria.SetCacheable(cacheable);
        }

        public ICriteria SetCacheRegion(string cacheRegion)
        {
            return _criteria.SetCacheRegion(cacheRegion);
        }

        /// <summary>
        /// Wraps the single projection in a one-element array, so both overloads reach the same
        /// params overload on the inner criteria.
        /// </summary>
        public ICriteria SetProjection(IProjection projection)
        {
            return _criteria.SetProjection(new IProjection[] {projection});
        }

        public ICriteria SetProjection(params IProjection[] projection)
        {
            // The array goes to the inner criteria unchanged, so several projections make up a
            // single projection list.
            return _criteria.SetProjection(projection);
        }

        public ICriteria SetFetchSize(int fetchSize)
        {
            return _criteria.SetFetchSize(fetchSize);
        }

        public ICriteria SetComment(string comment)
        {
            return _criteria.SetComment(comment);
        }

        public ICriteria SetFlushMode(FlushMode flushMode)
        {
            return _criteria.SetFlushMode(flushMode);
        }

        public ICriteria SetCacheMode(CacheMode cacheMode)
        {
            return _criteria.SetCacheMode(cacheMode);
        }

        public IFutureEnumerable<T> Future<T>()
        {
            // Nothing runs yet; NHibernate runs pending future queries as one batch when a result
            // is first enumerated.
            return _criteria.Future<T>();
        }

        public IFutureValue<T> FutureValue<T>()
        {
            return _criteria.FutureValue<T>();
        }

        public void ClearOrders()
        {
            // Returns nothing, so this call cannot be chained.
            _criteria.ClearOrders();
        }

        public ICriteria GetCriteriaByPath(string path)
        {
            // The sub-criteria comes from the inner query and is not wrapped in this type.
            return _criteria.GetCriteriaByPath(path);
        }

        public ICriteria GetCriteriaByAlias(string alias)
        {
            return _criteria.GetCriteriaByAlias(alias);
        }

        public Type GetRootEntityTypeIfAvailable()
        {
            return _criteria.GetRootEntityTypeIfAvailable();
        }

        /// <summary>
        /// Returns the inner criteria's clone, which is not an instance of this wrapper type.
        /// </summary>
        public Object Clone()
        {
            return _criteria.Clone();
        }
    }
}

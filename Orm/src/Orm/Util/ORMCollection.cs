/*
 * Gives persistent objects a collection view that keeps both ends of an association in step, and
 * wraps an NHibernate session so its errors arrive as PersistentException. ORMCollection holds no
 * list itself: every call fetches the current list from the owner's adapter by key. Add and Remove
 * also update the target's adapter, either its single owner reference or its own list of owners.
 * PersistentSession forwards calls to the wrapped ISession, records whether a transaction is open,
 * and unwraps the ORM collection wrappers for CreateFilter. With SQL Server 7 and 2000 dialects it
 * can switch nocount off when the session is created.
 */
using System;
using System.Collections;
using System.Data;
using NHibernate;
using ERModel;
using NHibernate.Cfg;
using NHibernate.Cfg.XmlHbmBinding;
using NHibernate.Dialect;
using NHibernate.Tool.hbm2ddl;

namespace Orm.Util
{
	public class ORMCollection
	{
		/// <summary>
		/// _owner is the object put into or taken out of a target's reverse reference; _ownerKey
		/// and _targetKey are the adapter keys for this side's list and for the target's reverse
		/// reference.
		/// </summary>
		private readonly object _owner;
		private readonly ORMAdapter _ownerAdapter;
		private readonly int _ownerKey;
		private readonly int _targetKey;
		private readonly bool _biDirectional;
		/// <summary>
		/// Compared against the ORMBaseConstants relation kinds in Add and Remove.
		/// </summary>
		private readonly int _collType;


	    /// <summary>
	    /// ownerKey picks the collection on ownerAdapter, and targetKey picks the reverse reference
	    /// on each target's adapter. collType KEY_MUL_ONE_TO_MANY sets a single owner on the target
	    /// and KEY_MUL_MANY_TO_MANY adds to a collection on the target; any other value updates only
	    /// this side.
	    /// </summary>
	    public ORMCollection(object owner,ORMAdapter ownerAdapter,int ownerKey, int targetKey, bool biDirectional, int collType)

		{
			_owner = owner;
			_ownerAdapter = ownerAdapter;
			_ownerKey = ownerKey;
			_targetKey = targetKey;
			_biDirectional = biDirectional;
			_collType = collType;
		}


		protected ORMAdapter GetOwnerAdapter()
		{
			return _ownerAdapter;
		}

		/// <summary>
		/// Enumerates the adapter's list as it is now; no copy is taken, so the enumerator runs
		/// over that live list.
		/// </summary>
		protected IEnumerator GetEnumerator()
		{
			return _ownerAdapter.GetCollection(_ownerKey).GetEnumerator();
		}

		protected void Add(object target, ORMAdapter targetAdapter)
		{
			_ownerAdapter.GetCollection(_ownerAdapter.GetCollection(_ownerKey).Add(target));

			// The reverse side is updated only when targetAdapter is not null: one-to-many points
			// the target at _owner, and many-to-many appends _owner to the target's list. With a
			// null targetAdapter only this side changes.
			if (targetAdapter != null)
			{
				if (_collType == ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
				{
					targetAdapter.SetOwner(_owner,_targetKey);
				}
				if(_collType == ORMBaseConstants.KEY_MUL_MANY_TO_MANY)
				{
					IList ownerCollection = targetAdapter.GetCollection(_targetKey);
					// A null reverse list is skipped rather than created.
					if(ownerCollection != null)
					{
						ownerCollection.Add(_owner);
					}
				}
			}
		}

		public void Clear()
		{
			_ownerAdapter.GetCollection(_ownerKey).Clear();
		}

		/// <summary>
		/// Counted on the live list at each call; IsEmpty builds on it.
		/// </summary>
		public int Size()
		{
			return _ownerAdapter.GetCollection(_ownerKey).Count;
		}

		public bool IsEmpty()
		{
			return Size() == 0;
		}

		/// <summary>
		/// Mirrors Add: after removing target here, one-to-many sets the target's owner to null and
		/// many-to-many removes _owner from the target's list. The target-side update runs even
		/// when target was not in this list.
		/// </summary>
		public void Remove(object target, ORMAdapter targetAdapter)
		{
			_ownerAdapter.GetCollection(_ownerKey).Remove(target);
			
			if (targetAdapter != null)
			{
				if (targetAdapter != null)
				{
					if (_collType == ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
					{
						targetAdapter.SetOwner(null,_targetKey);
					}
					if(_collType == ORMBaseConstants.KEY_MUL_MANY_TO_MANY)
					{
						IList ownerCollection = targetAdapter.GetCollection(_targetKey);
						if(ownerCollection != null)
						{
							ownerCollection.Remove(_owner);
						}
					}
				}
			}
		}

		protected bool Contains(object target)
		{
			return _ownerAdapter.GetCollection(_ownerKey).Contains(target);
		}

		/// <summary>
		/// Copies from index 0 of array, which must have room for Size() elements.
		/// </summary>
		protected void ToArray(object[] array)
		{
			_ownerAdapter.GetCollection(_ownerKey).CopyTo(array,0);
		}
		/// <summary>
		/// Exposes the live list to PersistentSession.CreateFilter, so NHibernate receives the
		/// collection itself rather than this wrapper.
		/// </summary>
		internal IList GetCollection()
		{
			return _ownerAdapter.GetCollection(_ownerKey);
		}
	}
}


namespace Orm 
{
	/// <summary>
	/// PersistentSession
	/// </summary>
	public class PersistentSession
	{
		// Variable definition
		private readonly NHibernate.ISession _session;
		/// <summary>
		/// Set true by BeginTransaction and false by the returned wrapper's Commit or RollBack; it
		/// is not checked against the underlying transaction's state.
		/// </summary>
		private bool _transaction;

		/// <summary>
		/// Initialize runs inside the constructor, so a subclass override executes before that
		/// subclass's constructor body and sees its fields unset.
		/// </summary>
		public PersistentSession(NHibernate.ISession aSession, NHibernate.Cfg.Configuration cfg)
		{
			_session = aSession;
			this.Initialize(cfg);
		}
		virtual protected void Initialize(NHibernate.Cfg.Configuration cfg)
		{			
			string dialect = cfg.GetProperty("dialect");
			if(dialect != null)
			{
				// Only these two exact dialect class names match, and mssql.nocount must be the
				// lowercase string false; a missing property or any other value leaves the
				// connection as it is. Example: MsSql2000Dialect with mssql.nocount=false runs set
				// nocount off once on the session's connection.
				if ("NHibernate.Dialect.MsSql7Dialect".Equals(dialect) || "NHibernate.Dialect.MsSql2000Dialect".Equals(dialect))
				{
					string nocountprop = cfg.GetProperty("mssql.nocount");
					if(nocountprop != null && "false".Equals(nocountprop))
					{
						// The using block disposes only the command, not the session's connection.
						using (IDbCommand cmd = _session.Connection.CreateCommand())
						{
							cmd.CommandText = "set nocount off";
							cmd.ExecuteNonQuery();
						}
					}
				}
			}
		}

		public PersistentTransaction BeginTransaction()
		{
			try
			{
				// The flag is set only after the transaction starts, so a failed start leaves it
				// unchanged.
				PersistentTransaction tr = new PersistentTransaction(this._session.BeginTransaction(), this);
				this.IsTransaction = true;
				return tr;
			}
			catch(NHibernate.HibernateException ex)
			{
				// Like most methods below, only HibernateException is caught and rethrown as
				// PersistentException; other exceptions pass through unchanged.
				throw new Orm.PersistentException(ex);
			}
		}

		public void Close()
		{
			try
			{
				this._session.Close();
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public IDbConnection Connection()
		{
			try
			{
				return this._session.Connection;
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		/// <summary>
		/// Contains and both CreateCriteria overloads have no catch, so their exceptions reach the
		/// caller exactly as thrown.
		/// </summary>
		public bool Contains(object aObject)
		{
			return this._session.Contains(aObject);
		}

		public NHibernate.ICriteria CreateCriteria(System.Type persistentClass)
		{
			return this._session.CreateCriteria(persistentClass);
		}

		public NHibernate.ICriteria CreateCriteria(System.Type persistentClass, string alias)
		{
			return this._session.CreateCriteria(persistentClass, alias);
		}

		public NHibernate.IQuery CreateFilter(object collection, string queryString)
		{
			try
			{
				return this._session.CreateFilter(collection, queryString);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		/// <summary>
		/// Each ORM wrapper is unwrapped to its live collection and passed to the object overload,
		/// which does the exception wrapping.
		/// </summary>
		public NHibernate.IQuery CreateFilter(Orm.Util.ORMCollection collection, string queryString)
		{
			return this.CreateFilter(collection.GetCollection(), queryString);
		}

		public NHibernate.IQuery CreateFilter(Orm.Util.ORMSet collection, string queryString)
		{
			return this.CreateFilter(collection.GetSet(), queryString);
		}

		public NHibernate.IQuery CreateFilter(Orm.Util.ORMMap collection, string queryString)
		{
			return this.CreateFilter(collection.GetMap(), queryString);
		}

		public NHibernate.IQuery CreateFilter(Orm.Util.ORMList collection, string queryString)
		{
			return this.CreateFilter(collection.GetList(), queryString);
		}

		public NHibernate.IQuery CreateQuery(string queryString)
		{

			// Unlike the methods around it, this catches every exception type, so argument errors
			// are wrapped as well.
			try
			{
				return this._session.CreateQuery(queryString);
			}
			catch(Exception ex)
			{
				throw new PersistentException(ex);
			}
		}

		public NHibernate.IQuery CreateSQLQuery(string sql, string returnAlias, System.Type returnClass)
		{
			try
			{
				return this._session.CreateSQLQuery(sql).AddEntity(returnAlias, returnClass);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public NHibernate.IQuery CreateSQLQuery(string sql, string[] returnAliases, System.Type[] returnClasses)
		{
			try
			{
				NHibernate.ISQLQuery query = this._session.CreateSQLQuery(sql);
				// Aliases and classes pair by index; returnClasses must be at least as long as
				// returnAliases, or indexing throws IndexOutOfRangeException, which is not
				// wrapped.
				for (int i = 0; i < returnAliases.Length; i++)
				{
					query.AddEntity(returnAliases[i], returnClasses[i]);
				}
				return query;
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public NHibernate.ISQLQuery CreateSQLQuery(string queryString)
		{
			try
			{
				return this._session.CreateSQLQuery(queryString);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void Delete(object obj)
		{
			try
			{
				this._session.Delete(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		/// <summary>
		/// Deletes every object the query returns and gives back how many there were.
		/// </summary>
		public int Delete(string query)
		{
			try
			{
				return this._session.Delete(query);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public override int GetHashCode()
		{
			return this._session.GetHashCode();
		}

		/// <summary>
		/// A wrapper is compared by the session it wraps.
		/// </summary>
		public override bool Equals(object obj)
		{
			// A bare ISession argument is compared with the wrapped session directly.
			PersistentSession other = obj as PersistentSession;
			return this._session.Equals(other != null ? other._session : obj);
		}

		public void Evict(object obj)
		{
			try
			{
				this._session.Evict(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}
		/// <summary>
		/// Clear detaches every loaded object, unlike Evict, which detaches one; pending changes
		/// are dropped, not flushed.
		/// </summary>
		public void Clear()
		{
			try
			{
				this._session.Clear();
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void Flush()
		{
			try
			{
				this._session.Flush();
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		/// <summary>
		/// Get returns null for a missing row, whereas Load may return a proxy and fail later, on
		/// first access.
		/// </summary>
		public object Get(System.Type clazz, object id)
		{
			try
			{
				return this._session.Get(clazz, id);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public object Get(System.Type clazz, object id, LockMode lockMode)
		{
			try
			{
				return this._session.Get(clazz, id, lockMode);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public NHibernate.LockMode GetCurrentLockMode(object obj)
		{
			try
			{
				return this._session.GetCurrentLockMode(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public object GetIdentifier(object obj)
		{
			try
			{
				return this._session.GetIdentifier(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public NHibernate.IQuery GetNamedQuery(string queryName)
		{
			try
			{
				return this._session.GetNamedQuery(queryName);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}
		
		public bool IsConnected
		{
			get
			{
				return this._session.IsConnected;
			}
		}
		public bool IsOpen
		{
			get
			{
				return this._session.IsOpen;
			}
		}
		public void Load(object obj, object id)
		{
			try
			{
				this._session.Load(obj, id);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public object Load(System.Type theType, object id)
		{
			try
			{
				return this._session.Load(theType, id);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void Load(System.Type theType, object id, NHibernate.LockMode lockMode)
		{
			try
			{
				this._session.Load(theType, id, lockMode);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public T Load<T>(object id, NHibernate.LockMode lockMode)
		{
			try
			{
				return this._session.Load<T>(id, lockMode);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public T Load<T>(object id)
		{
			try
			{
				return this._session.Load<T>(id);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}


		public void Lock(object obj, NHibernate.LockMode lockMode)
		{
			try
			{
				this._session.Lock(obj, lockMode);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void Reconnect()
		{
			try
			{
				this._session.Reconnect();
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		/// <summary>
		/// connection must derive from DbConnection; any other type fails the cast with an
		/// InvalidCastException that is not wrapped.
		/// </summary>
		public void Reconnect(System.Data.IDbConnection connection)
		{
			try
			{
				this._session.Reconnect((System.Data.Common.DbConnection)connection);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void Refresh(object obj)
		{
			try
			{
				this._session.Refresh(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void Replicate(object obj, NHibernate.ReplicationMode replicationMode)
		{
			try
			{
				this._session.Replicate(obj, replicationMode);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		/// <summary>
		/// Save returns the generated identifier; the overload taking id assigns the given one
		/// instead.
		/// </summary>
		public object Save(object obj)
		{
			try
			{
				return this._session.Save(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void Save(object obj, object id)
		{
			try
			{
				this._session.Save(obj, id);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void SaveOrUpdate(object obj)
		{
			try
			{
				this._session.SaveOrUpdate(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		/// <summary>
		/// Maps to Merge: the state of obj is copied onto the instance the session tracks, and that
		/// instance is returned, while obj itself stays detached.
		/// </summary>
		public object SaveOrUpdateCopy(object obj)
		{
			try
			{
				return this._session.Merge(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public object SaveOrUpdateCopy(object obj, object id)
		{
			try
			{
				// The identifier on obj itself is overwritten first through its class metadata, so
				// the merge targets the row with that id.
				this._session.SessionFactory.GetClassMetadata(obj.GetType()).SetIdentifier(obj, id);
				return this._session.Merge(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void Update(object obj)
		{
			try
			{
				this._session.Update(obj);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public bool IsTransaction
		{
			set
			{
				this._transaction = value;
			}
			get
			{
				return this._transaction;
			}
		}

		public T Get<T>(object id)
		{
			try
			{
				return this._session.Get<T>(id);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public T Get<T>(object id, NHibernate.LockMode lockMode)
		{
			try
			{
				return this._session.Get<T>(id, lockMode);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		/// <summary>
		/// The returned filter is where its parameters are set before querying.
		/// </summary>
		public NHibernate.IFilter EnableFilter(string filterName)
		{
			try
			{
				return this._session.EnableFilter(filterName);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public NHibernate.IFilter GetEnabledFilter(string filterName)
		{
			try
			{
				return this._session.GetEnabledFilter(filterName);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public void DisableFilter(string filterName)
		{
			try
			{
				this._session.DisableFilter(filterName);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public NHibernate.IMultiQuery CreateMultiQuery()
		{
			try
			{
				return this._session.CreateMultiQuery();
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		public NHibernate.Engine.ISessionImplementor GetSessionImplementation()
		{
			try
			{
				return this._session.GetSessionImplementation();
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}

		/// <summary>
		/// Read and written straight through, so a change applies to the wrapped session
		/// immediately.
		/// </summary>
		public FlushMode FlushMode
		{
			get
			{
				return this._session.FlushMode;
			}
			set
			{
				this._session.FlushMode = value;
			}
		}
	}
}

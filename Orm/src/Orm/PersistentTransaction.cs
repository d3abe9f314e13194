/*
 * Wraps an NHibernate transaction so its failures surface as PersistentException and the owning
 * session's transaction flag is cleared when the transaction ends. The session creates it in
 * BeginTransaction and sets the flag there; Commit and RollBack reset it. Status properties,
 * equality and hashing pass straight through to the wrapped transaction.
 */
using System;
using System.Data;
using NHibernate;
using ERModel;
using NHibernate.Cfg;
using NHibernate.Cfg.XmlHbmBinding;
using NHibernate.Dialect;
using NHibernate.Tool.hbm2ddl;   

namespace Orm
{
	/// <summary>
	/// PersistentTransaction
	/// </summary>
	public class PersistentTransaction
	{	
		// Variable definition
		private NHibernate.ITransaction _transaction;
		/// <summary>
		/// The session whose IsTransaction flag this wrapper clears; the session is not closed or
		/// otherwise changed.
		/// </summary>
		private PersistentSession _persistentSession;

		public PersistentTransaction(NHibernate.ITransaction aTransaction, PersistentSession aPersistentSession)
		{
			this._transaction = aTransaction;
			this._persistentSession = aPersistentSession;
		}

		/// <summary>
		/// Begin does not set the session's flag; only PersistentSession.BeginTransaction does.
		/// </summary>
		public void Begin()
		{
			try
			{
				this._transaction.Begin();
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}
		public void Begin(System.Data.IsolationLevel isolationLevel)
		{
			try
			{
				this._transaction.Begin(isolationLevel);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}
		public void Commit()
		{
			// The flag is cleared before committing, so it reads false even when the commit
			// throws.
			this._persistentSession.IsTransaction = false;
			try
			{
				this._transaction.Commit();
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}			
		/// <summary>
		/// Equality and the hash code follow the wrapped transaction; a wrapper is compared by the
		/// transaction it wraps.
		/// </summary>
		public override bool Equals(object obj)
		{
			PersistentTransaction other = obj as PersistentTransaction;
			return this._transaction.Equals(other != null ? other._transaction : obj);
		}

		public override int GetHashCode()
		{
			return this._transaction.GetHashCode();
		}

		public void RollBack()
		{
			this._persistentSession.IsTransaction = false;
			try
			{	
				this._transaction.Rollback();
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}
		
		public bool IsActive
		{
			get
			{
				return this._transaction.IsActive;
			}
		}
		public override string ToString()
		{
			return this._transaction.ToString();
		}
		public bool WasCommitted
		{
			get
			{
				return this._transaction.WasCommitted;
			}
		}
		public bool WasRolledBack
		{
			get
			{
				return this._transaction.WasRolledBack;
			}
		}
		public void Enlist(IDbCommand command)
		{
			try
			{
				// The command must derive from DbCommand; otherwise the cast throws
				// InvalidCastException, which is not wrapped.
				this._transaction.Enlist((System.Data.Common.DbCommand)command);
			}
			catch(NHibernate.HibernateException ex)
			{
				throw new Orm.PersistentException(ex);
			}
		}
	}
}

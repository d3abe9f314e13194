/*
 * Builds an NHibernate Configuration, rewrites native identifier generators for the dialect in
 * use, and chooses a session controller by SessionType. GetSession, SaveObject, DeleteObject and
 * the Interceptor property all go through that controller. The constructor looks for
 * hibernate.cfg.xml at the default location, then as the named resource in GetAssembly(), then as
 * the first manifest resource whose name ends in hibernate.cfg.xml. Connection settings, when
 * given, replace the provider, dialect, driver and connection string before identifiers are
 * resolved, so generator choice follows the replacing dialect.
 */
using System;
using System.Reflection;

using Orm.Cfg;
using Orm.Util;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Dialect;
using NHibernate.Mapping;

namespace Orm
{
	public  class PersistentManager
	{
		public enum SessionType
		{
			APP_BASE = 0,
			THREAD_BASE = 1,
			USER_DEFINIED = 2
		} ;

		/// <summary>
		/// Each manager's own session type, which governs its SaveObject and DeleteObject.
		/// </summary>
		private SessionType _sessionType;
		private SessionController _sessionController;
		private Configuration _cfg;

		/// <summary>
		/// Returns null unless a subclass overrides it.
		/// </summary>
		public virtual string GetProjectName()
		{
			return null;
		}

		/// <summary>
		/// Returns null here, and both resource fallbacks in the constructor use this value, so a
		/// subclass overrides it to supply the assembly that embeds hibernate.cfg.xml.
		/// </summary>
		public virtual Assembly GetAssembly()
		{
			return null;
		}

		#region Construction

		/// <summary>
		/// Unspecified until set, and copied onto each session that GetSession returns.
		/// </summary>
		private FlushMode _flushMode = FlushMode.Unspecified;

		public PersistentManager(DotNetConnectionSetting connectionSetting, SessionType sessionType)
		{
			_sessionType = sessionType;
			_cfg = new Configuration();
			try
			{
				_cfg.Configure();
			}
			catch (Exception)
			{
				try
				{
					_cfg.Configure(GetAssembly(), "hibernate.cfg.xml");
				}
				catch (Exception)
				{
					Assembly asm = GetAssembly();
					string[] res = asm.GetManifestResourceNames();
					// Only the first matching resource is used, and if none matches, the
					// configuration stays without a file and no error is raised here.
					foreach (string re in res)
					{
						if (re.EndsWith("hibernate.cfg.xml"))
						{
							_cfg.Configure(asm, re);
							break;
						}
					}
				}
			}

			if (connectionSetting != null)
			{
				_cfg.SetProperty("connection.provider", connectionSetting.ConnectionProvider);
				_cfg.SetProperty("dialect", connectionSetting.Dialect);
				_cfg.SetProperty("connection.driver_class", connectionSetting.DriverClass);
				_cfg.SetProperty("connection.connection_string", connectionSetting.ConnectionString);
			}

			// Must follow the property overrides above, because it reads the dialect from
			// _cfg.Properties.
			ResolveNativeIDGenerators();

			// Any SessionType value outside these three leaves _sessionController null.
			if (_sessionType == SessionType.APP_BASE)
			{
				_sessionController = new AppBaseSessionController(_cfg);
			}
			else if (_sessionType == SessionType.THREAD_BASE)
			{
				_sessionController = new ThreadBaseSessionController(_cfg);
			}
			else if (_sessionType == SessionType.USER_DEFINIED)
			{
				_sessionController = new UserDefinedSessionController(_cfg);
			}
		}
		
		#endregion

		#region Methods

		/// <summary>
		/// 在NHibernate2.0中，hbm生成表不支持ID的Native，现在需要手动处理一下
		/// </summary>
		private void ResolveNativeIDGenerators()
		{
            NHibernate.Dialect.Dialect dialect = NHibernate.Dialect.Dialect.GetDialect(_cfg.Properties);

			System.Collections.Generic.ICollection<NHibernate.Mapping.PersistentClass> pcList = _cfg.ClassMappings;
			foreach (NHibernate.Mapping.PersistentClass pc in pcList)
			{
                // Inherited classes are skipped, and the exact-type test means only an identifier
                // whose type is SimpleValue itself, not a subclass of it, is rewritten.
                if (!pc.IsInherited && pc.Identifier.GetType().Equals(typeof(NHibernate.Mapping.SimpleValue)))
				{
                 NHibernate.Mapping.SimpleValue identifier = pc.Identifier as NHibernate.Mapping.SimpleValue;
					ResolveIdentifier(identifier, dialect);
				}
			}
			System.Collections.Generic.ICollection<NHibernate.Mapping.Collection> cList = _cfg.CollectionMappings;
			foreach (NHibernate.Mapping.Collection c in cList)
			{
                // The && short-circuit makes IsIdentified guard the cast to IdentifierCollection.
                if (c.IsIdentified && ((NHibernate.Mapping.IdentifierCollection)c).Identifier.GetType().Equals(typeof(NHibernate.Mapping.SimpleValue)))
				{


						NHibernate.Mapping.SimpleValue identifier = (NHibernate.Mapping.SimpleValue)((NHibernate.Mapping.IdentifierCollection)c).Identifier;



						ResolveIdentifier(identifier, dialect);
				}
			}
		}

		private void ResolveIdentifier(NHibernate.Mapping.SimpleValue identifier, NHibernate.Dialect.Dialect dialect)
		{
			// Only the "native" strategy is rewritten, and every other strategy stays as mapped.
			if (identifier.IdentifierGeneratorStrategy.Equals("native"))
			{
                // The third argument tells the generator choice whether the identifier type is
                // Int16, Int32 or Int64.
                string strategy = DDLGeneratorUtil.GetIDGenerator("native", dialect, isIntLongShort(identifier.Type.Name));

				identifier.IdentifierGeneratorStrategy = strategy;
				// An assigned id gets unsaved-value "undefined", and ORMInterceptor.IsTransient
				// then asks the entity through isSaved instead.
				if (strategy.Equals("assigned"))
				{
					identifier.NullValue = "undefined";
				}
				else
				{
					identifier.NullValue = null;
					NHibernate.Mapping.Column column = null;
					// Keeps the last column of the identifier, which for a single-column id is its
					// only column.
					foreach(NHibernate.Mapping.Column identifierColumn in identifier.ColumnIterator)
					{
						column = identifierColumn;
					}

                    string key = DDLGeneratorUtil.GetIDGeneratorKey(identifier.Table.Schema, identifier.Table.Name, column.Name, strategy, null, dialect, identifier.Table.IsQuoted, column.IsQuoted);

					// The same key becomes the sequence name for "sequence", the table name for
					// "hilo" and the column parameter for any other strategy.
					if (strategy.Equals("sequence"))
					{
						identifier.IdentifierGeneratorProperties.Add("sequence", key); 
					}
					else if (strategy.Equals("hilo"))
					{
						identifier.IdentifierGeneratorProperties.Add("table", key);
					}
					else
					{
						identifier.IdentifierGeneratorProperties.Add("column", key);
					}
				}

			}

		}

		/// <summary>
		/// Compares exact short names, e.g. "Int32" gives true while "UInt32" or "Decimal" give
		/// false.
		/// </summary>
		private bool isIntLongShort(string typeName)
		{
			if (typeName.Equals("Int32") || typeName.Equals("Int16") || typeName.Equals("Int64"))
			{
				return true;
			}
			return false;
		}



		/// <summary>
		/// A null session from the controller is returned as null without a FlushMode, and a
		/// HibernateException is rewrapped as PersistentException.
		/// </summary>
		public PersistentSession GetSession()
		{
			try
			{
				PersistentSession session = _sessionController.GetSession();
				if (session != null)
				{
					session.FlushMode = _flushMode;
				}
				return session;
			}
			catch (HibernateException e)
			{
				throw new PersistentException(e);
			}
		}

		public void DisposePersistentManager()
		{
			_sessionController.DisposeSession();
		}

		/// <summary>
		/// Saves a PO or inserts and stores it.
		/// </summary>
		/// <param name="obj"></param>
		public void SaveObject(object obj)
		{
			PersistentSession ps = GetSession();
			// Opens and commits its own transaction when none is active, or always for
			// USER_DEFINIED, and rolls it back when the save or commit throws. Otherwise it joins
			// the caller's transaction and leaves the commit to the caller. USER_DEFINIED sessions
			// are closed afterwards, also on failure.
			try
			{
				if (!ps.IsTransaction || _sessionType == SessionType.USER_DEFINIED)
				{
					PersistentTransaction pt = ps.BeginTransaction();
					try
					{
						ps.SaveOrUpdate(obj);
						pt.Commit();
					}
					catch
					{
						pt.RollBack();
						throw;
					}
				}
				else
				{
					ps.SaveOrUpdate(obj);
				}
			}
			finally
			{
				if (_sessionType == SessionType.USER_DEFINIED)
				{
					ps.Close();
				}
			}
		}

		/// <summary>
		/// Remove this instance from the session cache.Changes to the instance will not be synchronized with the database.
		/// This operation cascades to associated instances if the association is mapped with cascade="evict".
		/// </summary>
		/// <param name="obj"></param>
		public void DeleteObject(object obj)
		{
			PersistentSession ps = GetSession();
			// Same transaction, rollback and closing rules as SaveObject.
			try
			{
				if (!ps.IsTransaction || _sessionType == SessionType.USER_DEFINIED)
				{
					PersistentTransaction pt = ps.BeginTransaction();
					try
					{
						ps.Delete(obj);
						pt.Commit();
					}
					catch
					{
						pt.RollBack();
						throw;
					}
				}
				else
				{
					ps.Delete(obj);
				}
			}
			finally
			{
				if (_sessionType == SessionType.USER_DEFINIED)
				{
					ps.Close();
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The configuration after native generators have been rewritten.
		/// </summary>
		public Configuration GetCfg
		{
			get { return _cfg; }
		}

		public FlushMode FlushMode
		{
			get { return _flushMode; }
			set { _flushMode = value; }
		}

		/// <summary>
		/// Reads and writes UserInterceptor on the session controller's Interceptor, so the value
		/// is shared by every session that controller hands out.
		/// </summary>
		public NHibernate.IInterceptor Interceptor
		{
			get { return _sessionController.Interceptor.UserInterceptor; }
			set { _sessionController.Interceptor.UserInterceptor = value; }
		}

		#endregion
	}
}

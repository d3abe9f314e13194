/*
 * NHibernate interceptor that gives entities with an assigned identifier generator their own
 * lifecycle hooks, found by reflection, and otherwise forwards callbacks to an optional user
 * interceptor. OnLoad and OnSave call the mapped class's public onLoad or onSave method, then
 * still take their return value from the user interceptor. IsTransient asks the entity's isSaved
 * method instead. The other overrides call the user interceptor when set and then the base
 * EmptyInterceptor, or return the user's result where the callback produces one.
 */
using System;
using System.Collections;
using System.Reflection;
using log4net;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Mapping;
using NHibernate.Type;

namespace Orm.Util
{
	public class ORMInterceptor : EmptyInterceptor
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(ORMInterceptor));
		/// <summary>
		/// Used to find each entity's mapping from its runtime type.
		/// </summary>
		private readonly Configuration _configuration;
		/// <summary>
		/// Optional, and while null only the reflective hooks and the base behaviour run.
		/// </summary>
		private IInterceptor _userInterceptor;

		public IInterceptor UserInterceptor
		{
			get { return _userInterceptor; }
			set { _userInterceptor = value; }
		}

		public ORMInterceptor(Configuration aConfiguration)
		{
			_configuration = aConfiguration;
		}

		public override bool OnLoad(object entity, object id, object[] state, string[] propertyNames, IType[] types)
		{
			PersistentClass persistentClass = _configuration.GetClassMapping(entity.GetType());
			// Only classes whose identifier strategy is "assigned" get the reflective hook.
			if (((SimpleValue)persistentClass.Identifier).IdentifierGeneratorStrategy.Equals("assigned"))
			{
				try
				{
					// GetMethod without binding flags finds only a public method named exactly
					// onLoad, and any failure to find or run it is logged and not rethrown, so
					// loading goes on.
					MethodInfo onLoad = persistentClass.MappedClass.GetMethod("onLoad");
					onLoad.Invoke(entity, null);
				}
				catch (Exception e)
				{
					log.Warn("Exception on Interceptor.OnLoad for class: " + entity.GetType().FullName, e);
				}
			}
			// Returning false tells NHibernate the state array was not changed.
			return _userInterceptor != null ? _userInterceptor.OnLoad(entity, id, state, propertyNames, types) : false;
		}

		public override bool OnSave(object entity, object id, object[] state, string[] propertyNames, IType[] types)
		{
			PersistentClass persistentClass = _configuration.GetClassMapping(entity.GetType());
			if (((SimpleValue)persistentClass.Identifier).IdentifierGeneratorStrategy.Equals("assigned"))
			{
				try
				{
					// Same lookup and logging rules as onLoad, with the public method onSave.
					MethodInfo onSave = persistentClass.MappedClass.GetMethod("onSave");
					onSave.Invoke(entity, null);
				}
				catch (Exception e)
				{
					log.Warn("Exception on Interceptor.OnSave for class: " + entity.GetType().FullName, e);
				}
			}
			return _userInterceptor != null ? _userInterceptor.OnSave(entity, id, state, propertyNames, types) : false;
		}

		public override bool? IsTransient(object entity)
		{
			PersistentClass persistentClass = _configuration.GetClassMapping(entity.GetType());
			if (((SimpleValue)persistentClass.Identifier).IdentifierGeneratorStrategy.Equals("assigned"))
			{
				try
				{
					MethodInfo isSaved = persistentClass.MappedClass.GetMethod("isSaved");
					// isSaved must return a bool and its negation is the answer, e.g. isSaved true
					// gives IsTransient false. A failure is logged and falls through to the user
					// interceptor.
					bool saved = (bool)isSaved.Invoke(entity, null);
					return !saved;
				}
				catch (Exception e)
				{
					log.Warn("Exception on Interceptor.IsUnsaved for class: " + entity.GetType().FullName, e);
				}
			}
			if (_userInterceptor != null)
			{
				return _userInterceptor.IsTransient(entity);
			}
			// null leaves the transience decision to NHibernate's own unsaved-value rules.
			return null;
		}

		public override void AfterTransactionBegin(ITransaction tx)
		{
			if (_userInterceptor != null)
			{
				_userInterceptor.AfterTransactionBegin(tx);
			}
			base.AfterTransactionBegin(tx);
		}

		public override void AfterTransactionCompletion(ITransaction tx)
		{
			if (_userInterceptor != null)
			{
				_userInterceptor.AfterTransactionCompletion(tx);
			}
			base.AfterTransactionCompletion(tx);
		}

		public override void BeforeTransactionCompletion(ITransaction tx)
		{
			if (_userInterceptor != null)
			{
				_userInterceptor.BeforeTransactionCompletion(tx);
			}
			base.BeforeTransactionCompletion(tx);
		}

		/// <summary>
		/// When a user interceptor is set, its result replaces the base result entirely rather than
		/// being merged with it.
		/// </summary>
		public override int[] FindDirty(object entity, object id, object[] currentState, object[] previousState, string[] propertyNames, IType[] types)
		{
			if (_userInterceptor != null)
			{
				return _userInterceptor.FindDirty(entity, id, currentState, previousState, propertyNames, types);
			}
			return base.FindDirty(entity, id, currentState, previousState, propertyNames, types);
		}

		/// <summary>
		/// The same rule applies here, so a user interceptor returning null is passed on as null.
		/// </summary>
		public override object Instantiate(string clazz, object id)
		{
			if (_userInterceptor != null)
			{
				return _userInterceptor.Instantiate(clazz, id);
			}
			return base.Instantiate(clazz, id);
		}

		public override void OnDelete(object entity, object id, object[] state, string[] propertyNames, IType[] types)
		{
			if (_userInterceptor != null)
			{
				_userInterceptor.OnDelete(entity, id, state, propertyNames, types);
			}
			base.OnDelete(entity, id, state, propertyNames, types);
		}

		public override bool OnFlushDirty(object entity, object id, object[] currentState, object[] previousState, string[] propertyNames, IType[] types)
		{
			if (_userInterceptor != null)
			{
				return _userInterceptor.OnFlushDirty(entity, id, currentState, previousState, propertyNames, types);
			}
			return base.OnFlushDirty(entity, id, currentState, previousState, propertyNames, types);
		}

		public override void PostFlush(ICollection entities)
		{
			if (_userInterceptor != null)
			{
				_userInterceptor.PostFlush(entities);
			}
			base.PostFlush(entities);
		}

		public override void PreFlush(ICollection entities)
		{
			if (_userInterceptor != null)
			{
				_userInterceptor.PreFlush(entities);
			}
			base.PreFlush(entities);
		}

		public override void SetSession(ISession session)
		{
			if (_userInterceptor != null)
			{
				_userInterceptor.SetSession(session);
			}
			base.SetSession(session);
		}
	}
}

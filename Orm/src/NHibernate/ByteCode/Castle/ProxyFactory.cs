/*
 * Creates lazy-loading NHibernate proxies through one shared Castle ProxyGenerator. GetProxy wraps
 * the entity name, class, id, identifier accessors and session in a LazyInitializer, then builds
 * the proxy and marks the initializer constructed. Any failure is logged and rethrown as a
 * HibernateException.
 */
using System;
using Castle.DynamicProxy;
using log4net;
using NHibernate.Engine;
using NHibernate.Proxy;
namespace NHibernate.ByteCode.Castle {
	/// <summary>
	/// A proxy factory using Castle's <see cref="ProxyGenerator"/>.
	/// </summary>
	public class ProxyFactory : AbstractProxyFactory {
		protected static readonly ILog log = LogManager.GetLogger(typeof(ProxyFactory));

		private static readonly ProxyGenerator ProxyGenerator = new ProxyGenerator();

		protected static ProxyGenerator DefaultProxyGenerator {
			get { return ProxyGenerator; }
		}

		public override INHibernateProxy GetProxy(object id, ISessionImplementor session) {
			try {
				LazyInitializer initializer = new LazyInitializer(
					base.EntityName, base.PersistentClass, id,
						base.GetIdentifierMethod, base.SetIdentifierMethod,
						base.ComponentIdType, session);
				// A class proxy subclasses PersistentClass, otherwise the first interface becomes
				// the proxy's main type with no target object behind it.
				object instance = (base.IsClassProxy)
				? ProxyGenerator.CreateClassProxy(base.PersistentClass, base.Interfaces, initializer)
				: ProxyGenerator.CreateInterfaceProxyWithoutTarget(base.Interfaces[0], base.Interfaces, initializer);
				initializer._constructed = true;
				return (INHibernateProxy)instance;
			}
			catch (Exception e) {
				log.Error("Creating a proxy instance failed", e);
				throw new HibernateException("Creating a proxy instance failed", e);
			}
		}
	}
}

/*
 * Castle DynamicProxy interceptor for lazy NHibernate proxies. Each intercepted call is first
 * offered to the base initializer. If the base answers with the InvokeImplementation marker, the
 * call is forwarded by reflection to the real object returned by GetImplementation.
 */
using System;
using NHibernate;
using NHibernate.Proxy;
using NHibernate.Proxy.Poco;
using NHibernate.Impl;
using NHibernate.Engine;
using Orm.Util;
using System.Reflection;
using Castle.Core.Interceptor;

namespace NHibernate.ByteCode.Castle
{
		[Serializable]
		[CLSCompliant(false)]
		public class LazyInitializer : BasicLazyInitializer, global::Castle.Core.Interceptor.IInterceptor
		{
			/// <summary>
			/// Until this is set to true, Intercept does nothing and leaves the invocation's return
			/// value unset.
			/// </summary>
			public bool _constructed = false;
			
			[CLSCompliant(false)]
			public LazyInitializer(string entityName, System.Type persistentClass, object id, MethodInfo getIdentifierMethod, MethodInfo setIdentifierMethod, NHibernate.Type.IAbstractComponentType componentIdType, ISessionImplementor session)
				: base(entityName, persistentClass, id, getIdentifierMethod, setIdentifierMethod, componentIdType, session)
			{
			}

			public virtual void Intercept(IInvocation invocation)
			{
                try
                {
                    if (_constructed)
                    {
                        invocation.ReturnValue = base.Invoke(invocation.Method, invocation.Arguments, invocation.Proxy);
                        // The marker means the base did not produce a result itself, so the method
                        // is run on the real object with the original arguments.
                        if (invocation.ReturnValue == AbstractLazyInitializer.InvokeImplementation)
                        {
                            invocation.ReturnValue = invocation.Method.Invoke(GetImplementation(), invocation.Arguments);
                        }
                    }

                }
                catch (TargetInvocationException ex)
                {
                    // Reflection wraps the target's exception; the inner exception is rethrown
                    // after the internal preserve-stack-trace method runs on it, so its stack
                    // trace is kept.
                    Exception_InternalPreserveStackTrace.Invoke(ex.InnerException, new object[0]);
                    throw ex.InnerException;
                }
			}
			/// <summary>
			/// Looked up once per type through reflection, because the Exception member it reaches
			/// is non-public.
			/// </summary>
			static readonly MethodInfo Exception_InternalPreserveStackTrace =
              typeof(Exception).GetMethod("InternalPreserveStackTrace",
                                          BindingFlags.Instance | BindingFlags.NonPublic);

		}
}

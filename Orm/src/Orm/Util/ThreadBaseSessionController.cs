/*
 * Hands each calling thread its own PersistentSession built over one shared ORMSessionFactory,
 * replacing a stored session that has been closed. It can also close the sessions of all threads
 * at once.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Engine;

namespace Orm.Util
{
	
	/// <summary>
	/// Keeps one session per Thread object. A thread only gets back the session it created itself.
	/// GetSession and DisposeSession are synchronized, so threads never write the map at once.
	/// </summary>
	public class ThreadBaseSessionController : SessionController
	{
		private ORMSessionFactory _sessionFactory;
		/// <summary>
		/// Keys are Thread objects and values are PersistentSession. Entries leave only through
		/// DisposeSession, so sessions of finished threads stay in the table until then.
		/// </summary>
		private Hashtable _sessions;

		public ThreadBaseSessionController(Configuration cfg)
		{
			try
			{
				this._sessionFactory = new ORMSessionFactory(cfg);
				_sessions = new Hashtable();
			}
			catch (HibernateException e)
			{
				// Construction failures are printed to the console and then rethrown wrapped in
				// PersistentException.
				System.Console.WriteLine(" *** " + e.StackTrace);
				throw new PersistentException(e);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public PersistentSession GetSession()
		{	
			try
			{
				object session = _sessions[Thread.CurrentThread];
				if (session != null)
				{
					PersistentSession pSession = (PersistentSession) session;
					// A closed session is replaced, not reopened; for example, after thread A
					// closes its session, A's next call gets a new one stored under the same key.
					if (!pSession.IsOpen)
					{
						pSession = new PersistentSession(_sessionFactory.createSession(), _sessionFactory.Cfg);
						_sessions[Thread.CurrentThread] = pSession;
					}
					
					return pSession;
				}
				else
				{
					PersistentSession newPSession = new PersistentSession(_sessionFactory.createSession(), _sessionFactory.Cfg);
					_sessions[Thread.CurrentThread] = newPSession;
					return newPSession;				
				}
			}
			catch (HibernateException)
			{
				throw new PersistentException("Failed to create PersistentSession");
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void DisposeSession()
		{
			// Closes every thread's open session, not just the caller's, then empties the table so
			// each thread gets a new session on its next GetSession call.
			IEnumerator sessions = _sessions.Values.GetEnumerator();
			while (sessions.MoveNext())
			{
				PersistentSession pSession = (PersistentSession) sessions.Current;
				if (pSession != null && pSession.IsOpen)
				{
					pSession.Close();
				}
			}

            _sessions.Clear();
		}
		
		public ORMInterceptor Interceptor
		{
			get
			{
				return this._sessionFactory.Interceptor;
			}		
		}
	}
}

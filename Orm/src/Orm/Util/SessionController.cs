namespace Orm.Util
{
	/// <summary>
	/// What PersistentManager asks of the controller its session type picks.
	/// </summary>
	public interface SessionController
	{
		PersistentSession GetSession();

		void DisposeSession();

		ORMInterceptor Interceptor { get; }
	}
}

using NHibernate;

namespace NHibernate.Sample.Dao
{
    /// <summary>
    /// Each instance builds its own session factory and opens one session that it holds until
    /// Dispose.
    /// </summary>
    public class BaseOperator : System.IDisposable
    {
        private ISessionFactory sessionFactory;
        private ISession session;
        public ISession Session { get { return session; } }

        /// <summary>
        /// 构造方法需要初始化nHibernate的配置信息，和创建一个session连接对象
        /// </summary>
        public BaseOperator()
        {
            //配置nhibernate的路径
            var configuration = new NHibernate.Cfg.Configuration();
            // The file name is resolved at run time, so the configuration file must be deployable
            // beside the application.
            configuration.Configure("hibernate.cfg.xml");

            //创建session对象
            sessionFactory = configuration.BuildSessionFactory();
            session = sessionFactory.OpenSession();
        }

        /// <summary>
        /// 关闭session和sessionFactory
        /// </summary>
        public void Dispose()
        {
            session.Dispose();
            sessionFactory.Dispose();
        }
    }
}

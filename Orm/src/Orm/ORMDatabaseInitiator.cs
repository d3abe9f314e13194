using System.Reflection;
using ERModel;
using ERModel.Handler;
using ERToDB;
using NHibernate;
using NHibernate.Cfg;

namespace Orm
{
    /// <summary>
    /// database initial class,i.e.can generate all tables in database from xml meta files.
    /// </summary>
    public class ORMDatabaseInitiator
    {
        ///<summary>
        /// This method will generate all tables in database from xml meta files.
        ///</summary>
        public static void CreateSchema(PersistentManager persistentManager)
        {
            // Only HibernateException is wrapped in PersistentException. Any other exception,
            // including a failure to load the model, passes through unchanged.
            try
            {
                ERModel.ERModel erModel = LoadERModel(persistentManager);
                DDLGenerator ddlGenerator = new DDLGenerator();
                ddlGenerator.createSchema(erModel,
                                              persistentManager.GetCfg.Properties,null,true);
            }
            catch (HibernateException hex)
            {
                throw new PersistentException(hex);
            }
        }

        #region Drop schema

        ///<summary>
        /// This method will drop all tables in database from xml meta files.
        ///</summary>
        public static void DropSchema(PersistentManager persistentManager)
        {
            try
            {
                ERModel.ERModel erModel = LoadERModel(persistentManager);
                DDLGenerator ddlGenerator = new DDLGenerator();
                ddlGenerator.DropSchema(erModel, 
                            persistentManager.GetCfg.Properties, null, true);

            }
            catch (HibernateException hex)
            {
                throw new PersistentException(hex);
            }
        }

        #endregion


        #region Updata Schema

        public static void UpdataSchema(PersistentManager persistentManager)
        {
            try
            {
                ERModel.ERModel erModel = LoadERModel(persistentManager);
                DDLGenerator ddlGenerator = new DDLGenerator();
                // Unlike create and drop, this builds a fresh Configuration from the default
                // configuration file. It works on the connection of a newly opened session, not on
                // the manager's configuration; both are closed afterwards.
                Configuration cfg = new Configuration();
                cfg.Configure();
                using (ISessionFactory sessionFactory = cfg.BuildSessionFactory())
                using (ISession session = sessionFactory.OpenSession())
                {
                    ddlGenerator.UpdateSchema(erModel, session.Connection,cfg.Properties, null, true);
                }
            }
            catch (HibernateException hex)
            {
                throw new PersistentException(hex);
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// First looks for the embedded resource "&lt;assembly
        /// name&gt;.ormmapping.&lt;project&gt;.erd.xml". If that load returns null, it reads a
        /// file relative to the working directory. For project "Shop" that file is
        /// "../../ormmapping/Shop.erd.xml".
        /// </summary>
        private static ERModel.ERModel LoadERModel(PersistentManager aPersistentManager)
        {
            ERModelHandler erModelHandler = new ERModelHandler();
            Assembly assembly = aPersistentManager.GetAssembly();
            ERModel.ERModel erModel = erModelHandler.Load(assembly, assembly.GetName().Name+".ormmapping."+
                                                                    aPersistentManager.GetProjectName() + ".erd.xml");
            if (erModel == null)
            {
                erModel = erModelHandler.Load("../../ormmapping/"+aPersistentManager.GetProjectName() + ".erd.xml");
            }
            return erModel;
        }

        /// <summary>
        /// Loads only from the given path, with no resource lookup and no fallback.
        /// </summary>
        public static ERModel.ERModel LoadERModel(string filePath)
        {
            ERModelHandler erModelHandler = new ERModelHandler();
            ERModel.ERModel erModel = erModelHandler.Load(filePath);
            return erModel;
        }

        #endregion
    }
}

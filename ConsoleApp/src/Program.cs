/*
 * Writes two log messages around building an NHibernate session factory from its default
 * configuration, then waits for a key press so the console stays open.
 */
using System;
using NHibernate;
using NHibernate.Cfg;
using NLog;

namespace ConsoleApp
{
    class Program
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        static void Main()
        {
            // This should be logged.
            logger.Info("Start Log of NHibernate");

            // The factory is never used afterwards; building it is the only step between the two
            // log messages.
            ISessionFactory sessionFactory = new Configuration().Configure().BuildSessionFactory();

            // This should be logged.
            logger.Info("End Log of NHibernate");

            Console.WriteLine();
            Console.WriteLine("Pass any key quit.");
            Console.ReadKey();
        }
    }
}

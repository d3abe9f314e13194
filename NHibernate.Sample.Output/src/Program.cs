/*
 * Fetches the customers returned by CustomerLogic.GetAll, writes each CustomerID on its own
 * console line, then waits for input before exiting.
 */
using NHibernate.Sample.Business;
using NHibernate.Sample.Model;
using System;

namespace NHibernate.Sample.Output
{
    class Program
    {
        static void Main(string[] args)
        {
            GetAll();
        }

        static void GetAll()
        {
            var customerLogic = new CustomerLogic();
            var customerList = customerLogic.GetAll();
            foreach (var c in customerList)
            {
                Console.WriteLine(c.CustomerID);
            }
            // Blocks until console input arrives, so the printed IDs stay visible before Main
            // returns.
            Console.Read();
        }
    }
}

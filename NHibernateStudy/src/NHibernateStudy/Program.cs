/*
 * Opens a session, updates the user with id 7 to a name stamped with the current time, flushes the
 * change to the database, then waits for a key; any exception's message is printed.
 */
using NHibernate;
using NHibernate.Entity;
using System;

namespace NHibernateStudy
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                using (ISession session = NHibernateHelper.OpenSession())
                {
                    Users users = new Users()
                    {
                        Name = "张三" + DateTime.Now,
                        UserId = 7,
                    };
                    // No SQL runs here; the UPDATE is sent at Flush.
                    session.Update(users);
                    session.Flush();
                    Console.WriteLine("成功!");
                    Console.ReadKey();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}

/*
 * Declares a session field that the empty constructor never sets.
 */
using NHibernate;

namespace DAL
{
    public class StudentDAL
    {
        private ISession _session;

        public StudentDAL()
        {

        }
    }
}

/*
 * Passes each Person save, update, delete and lookup unchanged to one PersonDao, which every
 * service instance creates when constructed and keeps for its lifetime.
 */
using NHibernate.Sample.Model;
using NHibernate.Sample.Dao;

namespace NHibernate.Sample.Serivce
{
    public class PersonService
    {
        private PersonDao personDao = new PersonDao();

        /// <summary>
        /// Returns the DAO's Save result as a plain object, without converting it.
        /// </summary>
        public object Save(Person p)
        {
            return personDao.Save(p);
        }

        public void Update(Person p)
        {
            personDao.Update(p);          
        }

        public void Delete(Person p)
        {
            personDao.Delete(p);
        }

        public Person Get(object id)
        {
            return personDao.Get(id);
        }
    }
}

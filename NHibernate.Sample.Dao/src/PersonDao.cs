/*
 * Stores, changes, removes and loads Person records through the one session inherited from
 * BaseOperator. Save, Update and Delete each run their call inside a transaction, flush it and
 * then commit, while Get reads without a transaction.
 */
using NHibernate;
using NHibernate.Sample.Model;
using System;

namespace NHibernate.Sample.Dao
{
    public class PersonDao : BaseOperator
    {
        /// <summary>
        /// 插入数据
        /// </summary>
        public Object Save(Person p)
        {
            // If any step throws before Commit, disposing the uncommitted transaction at the end
            // of the using block rolls it back.
            using (ITransaction transaction = Session.BeginTransaction())
            {
                // Save returns the identifier NHibernate assigns to the new row.
                Object result = Session.Save(p);
                //强制刷新session
                Session.Flush();
                transaction.Commit();

                return result;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void Update(Person p)
        {
            using (ITransaction transaction = Session.BeginTransaction())
            {
                Session.Update(p);
                //强制刷新session
                Session.Flush();
                transaction.Commit();
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public void Delete(Person p)
        {
            using (ITransaction transaction = Session.BeginTransaction())
            {
                Session.Delete(p);
                //强制刷新session
                Session.Flush();
                transaction.Commit();
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        public Person Get(object id)
        {
            // Returns null when no row has this id; an instance already loaded by this session is
            // returned from its cache.
            return Session.Get<Person>(id);
        }
    }
}

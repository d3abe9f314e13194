/*
 * Queries mapped Class records through one NHibernate session passed in at construction, running
 * the same lookups as raw SQL, HQL and Criteria API queries. Name lookups join a class to its
 * students, and the many-to-many lookups also join each student's course records. The methods
 * share only the session and can be called in any order, and none of them opens, flushes or closes
 * it. Test runs the three many-to-many queries and discards their results.
 */
using NHibernate;
using NHibernate.Criterion;
using System.Collections.Generic;
using DataModel.Entities;

namespace DAL
{
    public class ClassDAL
    {
        /// <summary>
        /// Supplied by the caller, and every query in this class runs through it.
        /// </summary>
        private readonly ISession _session;

        #region  构造函数

        /// <summary>
        /// 初始化session
        /// </summary>
        /// <param name="session">NHibernate的Session</param>
        public ClassDAL(ISession session)
        {
            this._session = session;
        }

        #endregion

        #region 一对多

        /// <summary>
        /// 获得班级
        /// </summary>
        /// <returns>全部班级</returns>
        public IList<object> GetClass()
        {
            // HQL names the mapped entity Class rather than a table, so every Class record is
            // returned unfiltered; an empty table gives an empty list.
            var query = _session.CreateQuery(" FROM Class");
            var list = query.List<object>();
            return list;
        }

        #endregion



        #region 多对多

        /// <summary>
        /// 使用sql通过学生名，查询想对应选课的的班级信息
        /// </summary>
        /// <param name="name">学生名</param>
        /// <returns>班级</returns>
        public IList<object> GetClassByStudentNameSql(string name)
        {
            // No AddEntity is given, so each result is an untyped row of Class columns rather than
            // a Class entity, and a class with two students of that name appears twice.
            var query =
                _session.CreateSQLQuery("SELECT c.* FROM [Class] c INNER JOIN [Student] s ON c.ID=s.ClassID" +
                    "\tAND s.Name=:@name").SetString("@name", name);
            var list = query.List<object>();
            return list;
        }

        /// <summary>
        /// 使用HQL(Hibernate Query Language)通过学生名，查询想对应选课的的班级信息
        /// </summary>
        /// <param name="name">学生名</param>
        /// <returns>班级</returns>
        public IList<object> GetClassByStudentNameHql(string name)
        {
            // DISTINCT keeps a class once even when several of its students share the given name.
            var query = _session.CreateQuery("SELECT DISTINCT c FROM Class c" +
                "\tINNER JOIN c.ClassStudents s WHERE s.Name=:name").SetString("name", name);
            var list = query.List<object>();
            return list;
        }

        /// <summary>
        /// 使用Criteria API通过学生名，查询想对应选课的的班级信息
        /// </summary>
        /// <param name="name">学生名</param>
        /// <returns>班级</returns>
        public IList<object> GetClassByStudentNameCriteriaAPI(string name)
        {
            // The nested CreateCriteria joins ClassStudents, so the Name restriction applies to
            // students and not to the class; a class may repeat once per matching student.
            var query = _session.CreateCriteria(typeof(Class))
                .CreateCriteria("ClassStudents")
                .Add(Restrictions.Eq("Name", name));

            var list = query.List<object>();
            return list;
        }
        #endregion

        #region

        /// <summary>
        /// 使用sql查询有学生选课的班级信息
        /// </summary>
        /// <returns>班级</returns>
        public IList<Class> GetClassManyToManySql()
        {
            // AddEntity maps the cl columns onto Class; with no DISTINCT, a class returns once per
            // student-course row, so two students with three courses each give six entries.
            var query =
                _session.CreateSQLQuery("SELECT cl.* " +
                    "FROM [Class] cl " +
                    "INNER JOIN Student st ON cl.ID=st.classID" +
                    " INNER JOIN CourseInfo ci ON st.ID=ci.StudentID" +
                    " INNER JOIN Course co ON ci.CourseID=co.ID").AddEntity("class", typeof(Class));
            var list = query.List<Class>();
            return list;
        }

        /// <summary>
        /// 使用HQL(Hibernate Query Language)查询有学生选了指定课程的班级信息
        /// </summary>
        /// <returns>班级</returns>
        public IList<Class> GetClassManyToManyHql()
        {
            // Course Id 1 is fixed in the query text, and DISTINCT collapses the repeats the two
            // joins produce.
            var query = _session.CreateQuery("SELECT DISTINCT c " +
                "FROM Class c" +
                "\tINNER JOIN c.ClassStudents s" +
                " INNER JOIN s.Courses cs" +
                " WHERE cs.Id=1");
            var list = query.List<Class>();
            return list;
        }

        /// <summary>
        /// 使用Criteria API通过班级、学生名和课程，查询想对应选课的的班级信息
        /// </summary>
        /// <returns>班级</returns>
        public IList<Class> GetClassManyToManyCriteria()
        {
            // Each CreateCriteria moves the next restriction down one association: class Id 1,
            // then student name student01, then course Id 1, and all three must hold.
            var query = _session.CreateCriteria(typeof(Class))
                .Add(Restrictions.Eq("Id", 1))
                .CreateCriteria("ClassStudents")
                .Add(Restrictions.Eq("Name", "student01"))
                .CreateCriteria("Courses")
                .Add(Restrictions.Eq("Id", 1));
            var list = query.List<Class>();
            return list;
        }
        #endregion

        public void Test()
        {
            var sqlQuery = _session.CreateSQLQuery("SELECT cl.* " +
                "FROM [Class] cl " +
                "INNER JOIN Student st ON cl.ID=st.classID" +
                " INNER JOIN CourseInfo ci ON st.ID=ci.StudentID" +
                " INNER JOIN Course co ON ci.CourseID=co.ID").AddEntity("class", typeof(Class));
            var listSql = sqlQuery.List<Class>();

            var query = _session.CreateQuery("SELECT DISTINCT c " +
                "FROM Class c" +
                "\tINNER JOIN c.ClassStudents s" +
                " INNER JOIN s.Courses cs" +
                " WHERE cs.Id=1");
            var listHql = query.List<Class>();

            var query2 = _session.CreateCriteria(typeof(Class))
                .Add(Restrictions.Eq("Id", 1))
                .CreateCriteria("ClassStudents")
                .Add(Restrictions.Eq("Name", "student01"))
                .CreateCriteria("Courses")
                .Add(Restrictions.Eq("Id", 1));
            var list = query2.List<Class>();
        }

    }
}

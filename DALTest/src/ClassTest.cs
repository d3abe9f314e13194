/*
 * NUnit tests for ClassDAL's class queries, run against whatever database SessionManager connects
 * to through NHibernate. NUnit runs TestFixtureSetUp once before any SetUp, so the manager exists
 * when each test opens its own session. Each test calls one query and asserts exactly one result,
 * so each passes only with matching data already stored.
 */
using System;
using DataModel.Entities;
using DAL;
using NHibernate;
using NUnit.Framework;

namespace DALTest
{
    [TestFixture]
    class ClassTest
    {
        //获取数据库连接
        private SessionManager _sessionManager;
        private ISession _session;
        /// <summary>
        /// Wraps the current test's session, so each test queries through a session no other test
        /// has used.
        /// </summary>
        private ClassDAL _classDal;


        /// <summary>
        /// 每个测试之前建立session
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            // A fresh session and DAL are made before each test; TearDown disposes the session.
            _session = _sessionManager.GetSession();
            _classDal = new ClassDAL(_session);
        }

        /// <summary>
        /// 每个测试之后关闭session
        /// </summary>
        [TearDown]
        public void TearDown()
        {
            // Ends the session opened in SetUp, so its lifetime is a single test.
            _session.Dispose();
        }

        /// <summary>
        /// 测试前初始化SessionManager
        /// </summary>
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            _sessionManager = new SessionManager();
        }

        /// <summary>
        /// 根据学生姓名（Sql）
        /// </summary>
        [Test]
        public void GetClassByStudentNameSqlTest()
        {
            // The three by-name tests pass the same name and expect the same count, comparing the
            // SQL, HQL and Criteria API forms of one lookup.
            var sqlResults = _classDal.GetClassByStudentNameSql("student001");

            Assert.AreEqual(1, sqlResults.Count);
        }
        [Test]
        public void GetClassTest()
        {
            // No filter is passed, so this expects the stored data to yield one result in total.
            var sqlResults = _classDal.GetClass();

            Assert.AreEqual(1, sqlResults.Count);
        }
        /// <summary>
        /// 根据学生姓名（Hql）
        /// </summary>
        [Test]
        public void GetClassByStudentNameHqlTest()
        {
            var hqlResults = _classDal.GetClassByStudentNameHql("student001");
            Assert.AreEqual(1, hqlResults.Count);
        }

        /// <summary>
        /// 根据学生姓名（Criteria API）
        /// </summary>
        [Test]
        public void GetClassByStudentNameCriteriaAPITest()
        {
            var criteriaResults = _classDal.GetClassByStudentNameCriteriaAPI("student001");
            Assert.AreEqual(1, criteriaResults.Count);
        }

        /// <summary>
        /// 班级信息包括所有学生信息(sql)
        /// </summary>
        [Test]
        public void GetClassManyToManySqlTest()
        {
            // The three ManyToMany tests likewise expect one result from each query form.
            var sqlResults = _classDal.GetClassManyToManySql();
            Assert.AreEqual(1, sqlResults.Count);
        }

        /// <summary>
        /// 班级信息包括该班级下的所有学生信息(Hql)
        /// </summary>
        [Test]
        public void GetClassManyToManyHqlTest()
        {
            var hqlResults = _classDal.GetClassManyToManyHql();
            Assert.AreEqual(1, hqlResults.Count);
        }

        /// <summary>
        /// 班级信息包括该班级下的所有学生信息(Criteria api)
        /// </summary>
        [Test]
        public void GetClassManyToManyCriteriaTest()
        {
            var hqlResults = _classDal.GetClassManyToManyCriteria();
            Assert.AreEqual(1, hqlResults.Count);
        }
    }
}

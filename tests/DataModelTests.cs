/*
 * Loads the fixture script into cricket.db in a fresh working folder and saves an enrollment keyed
 * by student, course and time. A second session then reads every CourseInfo and gathers the keys
 * into a HashSet, which relies on CourseInfoPK's equality. The test expects exactly two distinct
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataModel.Entities;
using NHibernate.Cfg;
using NUnit.Framework;

namespace Backend.Tests
{
    [TestFixture]
    public class DataModelTests
    {
        [Test]
        public void EnrollmentsOfOneStudentInOneCourseOnTwoDatesStayApart()
        {
            Folders.Fresh("tests/bin/Debug");
            Folders.Sql("cricket.db", "DALTest/data/fixture.sql");
            using (var factory = new Configuration().Configure().AddAssembly(typeof(CourseInfo).Assembly).BuildSessionFactory())
            {
                using (var session = factory.OpenSession())
                {
                    var key = new CourseInfoPK { Student = session.Get<Student>(2), Course = session.Get<Course>(1), Time = new DateTime(2012, 9, 8, 8, 0, 0) };
                    session.Save(new CourseInfo { CoursePK = key, Address = "Room 102" });
                    // Flush sends the insert before the session is disposed. Disposing alone does
                    // not flush, so the row could be lost.
                    session.Flush();
                }
                using (var session = factory.OpenSession())
                {
                    var keys = new HashSet<CourseInfoPK>(session.CreateQuery("from CourseInfo").List<CourseInfo>().Select(i => i.CoursePK));

                    Assert.AreEqual(2, keys.Count);
                }
            }
        }
    }
}

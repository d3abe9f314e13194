/*
 * Runs several NHibernate sample programs against their own build folders: PersonService and
 * PersonDao, CustomerLogic and CustomerOperator, NHibernateHelper sessions, and two console
 * executables started under mono. Each test first calls Folders.Fresh for the sample's bin folder,
 * with a configuration file path where the sample needs one. Tests that read stored rows then load
 * a database through Folders.Sql from a script under stubs.
 */
using System.IO;
using System.Linq;
using NHibernate;
using NHibernate.Entity;
using NHibernate.Sample.Business;
using NHibernate.Sample.Dao;
using NHibernate.Sample.Data;
using NHibernate.Sample.Model;
using NHibernate.Sample.Serivce;
using NUnit.Framework;

namespace Backend.Tests
{
    [TestFixture]
    public class SampleProgramsTests
    {
        [Test]
        public void PersonServiceSavesFindsUpdatesAndDeletesAPerson()
        {
            Folders.Fresh("NHibernate.Sample.UI/bin/Debug", "hibernate.cfg.xml");
            var service = new PersonService();
            // The caller sets the Id to a new GUID string, so Save is expected to hand back that
            // same value.
            var person = new Person { Id = System.Guid.NewGuid().ToString(), Name = "张三", Age = 19 };

            var id = service.Save(person);

            Assert.AreEqual(person.Id, id);
            // Each read goes through a new PersonService, not the one that saved the person.
            Assert.AreEqual("张三", new PersonService().Get(id).Name);
            Assert.AreEqual(19, new PersonService().Get(id).Age);
            person.Age = 20;
            service.Update(person);
            Assert.AreEqual(20, new PersonService().Get(id).Age);
            service.Delete(person);
            // After Delete, Get returns null for the same id.
            Assert.IsNull(new PersonService().Get(id));
            var dao = new PersonDao();
            // Disposing a DAO must leave its Session closed.
            dao.Dispose();
            Assert.IsFalse(dao.Session.IsOpen);
        }

        [Test]
        public void CustomerLogicReturnsTheStoredCustomers()
        {
            Folders.Fresh("NHibernate.Sample.Output/bin/Debug", "Config/hibernate.cfg.xml");
            Folders.Sql("customers.db", "stubs/customers.sql");

            // Sorting the ids makes the comparison independent of the order the query returns rows
            // in.
            var ids = new CustomerLogic().GetAll().Select(c => c.CustomerID).OrderBy(c => c).ToArray();

            CollectionAssert.AreEqual(new[] { "ALFKI", "ANATR", "BERGS" }, ids);
            var op = new CustomerOperator();
            op.Dispose();
            Assert.IsFalse(op.Session.IsOpen);
        }

        [Test]
        public void ConsoleAppLogsBothMessagesAroundTheFactory()
        {
            var bin = Path.Combine(Folders.Root, "ConsoleApp/bin/Debug");
            Folders.Fresh("ConsoleApp/bin/Debug");

            var output = Folders.Run("mono", Path.Combine(bin, "ConsoleApp.exe"), "x");

            // The start message must appear and the end message must come after it; the whole
            // output is the failure message.
            var start = output.IndexOf("Start Log of NHibernate");
            Assert.GreaterOrEqual(start, 0, output);
            Assert.Greater(output.IndexOf("End Log of NHibernate"), start, output);
        }

        [Test]
        public void NHibernateHelperSessionUpdatesUserSeven()
        {
            Folders.Fresh("NHibernateStudy/bin/Debug", "NHibernateConfiguration/NHibernate.cfg.xml");
            Folders.Sql("users.db", "stubs/users.sql");

            using (ISession session = NHibernateHelper.OpenSession())
            {
                // Only UserId and Name are set; Flush writes the update before the first session
                // is disposed, and a second session reads it back.
                session.Update(new Users { UserId = 7, Name = "王五" });
                session.Flush();
            }

            using (ISession session = NHibernateHelper.OpenSession())
            {
                Assert.AreEqual("王五", session.Get<Users>(7).Name);
            }
        }

        [Test]
        public void NHibernateStudyReportsAMissingConfiguration()
        {
            var bin = Path.Combine(Folders.Root, "NHibernateStudy/bin/Debug");
            // No configuration path is passed here, so the program runs without its
            // NHibernate.cfg.xml and must report that.
            Folders.Fresh("NHibernateStudy/bin/Debug");

            var output = Folders.Run("mono", Path.Combine(bin, "NHibernateStudy.exe"), "x");

            StringAssert.Contains("configuration", output);
        }
    }
}

using System.Data;
using System.Linq;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate.Driver;
using NHibernate.SqlCommand;
using NUnit.Framework;
using RM.Entities;
using RM.Entities.Data;

namespace Backend.Tests
{
    [TestFixture]
    public class RMDataTests
    {
        /// <summary>
        /// The mappings as DataManager configures them for SQL Server; no server is reached, only
        /// the parameter that an insert of the photo would bind is built.
        /// </summary>
        [Test]
        public void ACandidatePhotoIsBoundWithoutTheBinaryLimit()
        {
            var configuration = Fluently.Configure()
                .Database(MsSqlConfiguration.MsSql2008)
                .Mappings(m => m.FluentMappings.AddFromAssembly(typeof(DataManager).Assembly))
                .BuildConfiguration();
            var photo = configuration.GetClassMapping(typeof(Candidate)).GetProperty("Photo");

            var command = new SqlClientDriver().GenerateCommand(CommandType.Text, new SqlString("insert"),
                photo.Type.SqlTypes(configuration.BuildMapping()));

            Assert.AreEqual(int.MaxValue, command.Parameters[0].Size);
        }
    }
}

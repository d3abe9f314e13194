/*
 * Runs each cricket service against a fresh schema. Before every test, SetUp moves to a new empty
 * working folder, configures NHibernate from the configuration file plus the entity assembly's
 * mappings, and creates the tables, so no test sees another's rows. The tests cover adding,
 * reading, updating, listing and deleting, name uniqueness, deletes of unknown ids, the filter
 * methods, and an update of a row that does not exist.
 */
using System;
using System.Linq;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using NUnit.Framework;
using TELSALIA.Cricket.Entities;
using TELSALIA.Cricket.Service.Impl;

namespace Backend.Tests
{
    [TestFixture]
    public class CricketServiceTests
    {
        [SetUp]
        public void FreshDatabase()
        {
            Folders.Fresh("tests/bin/Debug");
            var configuration = new Configuration().Configure().AddAssembly(typeof(Team).Assembly);
            // SchemaExport.Create(false, true) prints nothing to the console and runs the create
            // statements against the database.
            new SchemaExport(configuration).Create(false, true);
        }

        [Test]
        public void PlayerIsAddedFoundUpdatedListedAndDeleted()
        {
            var service = new PlayerService();
            // Add returns the generated id, and every later call here uses that id.
            var id = service.Add(new Player { Name = "Dhoni", TeamId = 3 });

            var player = service.GetById(id);
            Assert.AreEqual("Dhoni", player.Name);
            player.Name = "M S Dhoni";
            service.Update(player);
            Assert.AreEqual("M S Dhoni", service.GetById(id).Name);
            Assert.AreEqual(1, service.GetAllPlayers().Count());
            service.Delete(id);
            // After Delete, GetById returns null rather than throwing.
            Assert.IsNull(service.GetById(id));
        }

        [Test]
        public void TeamAndPlayerNamesAreUniqueButGroupNamesAreNot()
        {
            new TeamService().Add(new Team { Name = "Lions" });
            new PlayerService().Add(new Player { Name = "Kohli" });
            new GroupService().Add(new Group { Name = "A" });

            // A second team or player with the same name throws NonUniqueObjectException and
            // stores nothing; the team count of one below confirms it. Groups accept a repeated
            // name, so there are two.
            Assert.Throws<NonUniqueObjectException>(() => new TeamService().Add(new Team { Name = "Lions" }));
            Assert.Throws<NonUniqueObjectException>(() => new PlayerService().Add(new Player { Name = "Kohli" }));
            new GroupService().Add(new Group { Name = "A" });
            Assert.AreEqual(2, new GroupService().GetAll().Count());
            Assert.AreEqual(1, new TeamService().GetAll().Count());
        }

        [Test]
        public void DeletingAnUnknownIdDoesNothing()
        {
            new GroupService().Add(new Group { Name = "A" });

            // No table holds id 999. Every Delete returns quietly, and the one group stays.
            new GroupService().Delete(999);
            new TeamService().Delete(999);
            new PlayerService().Delete(999);
            new MatchService().Delete(999);
            new MatchTeamService().Delete(999);
            new MatchPlayerService().Delete(999);

            Assert.AreEqual(1, new GroupService().GetAll().Count());
        }

        [Test]
        public void FiltersReturnJustTheirRowsOrAnEmptyList()
        {
            // The date carries a time of day, and GetByDate(date) must find the match at exactly
            // that moment but not the one a day later.
            var date = new DateTime(2013, 3, 2, 14, 30, 0);
            new PlayerService().Add(new Player { Name = "P1", TeamId = 1 });
            new PlayerService().Add(new Player { Name = "P2", TeamId = 2 });
            new TeamService().Add(new Team { Name = "T1", Group = 1 });
            new TeamService().Add(new Team { Name = "T2", Group = 2 });
            new MatchService().Add(new Match { TeamA = 1, TeamB = 2, Date = date });
            new MatchService().Add(new Match { TeamA = 2, TeamB = 1, Date = date.AddDays(1) });
            new MatchPlayerService().Add(new MatchPlayer { PlayerId = 1, MatchId = 1, RunsScored = 40 });
            new MatchPlayerService().Add(new MatchPlayer { PlayerId = 2, MatchId = 2, RunsScored = 10 });

            Assert.AreEqual("P2", new PlayerService().GetByTeam(2).Single().Name);
            Assert.AreEqual("T1", new TeamService().GetByGroup(1).Single().Name);
            Assert.AreEqual(40, new MatchPlayerService().GetByMatch(1).Single().RunsScored);
            Assert.AreEqual(10, new MatchPlayerService().GetByPlayer(2).Single().RunsScored);
            Assert.AreEqual(1, new MatchService().GetByDate(date).Single().TeamA);
            // Id 9 matches no row. Each filter must return an empty sequence; a null would make
            // ToList throw.
            Assert.IsEmpty(new PlayerService().GetByTeam(9).ToList());
            Assert.IsEmpty(new TeamService().GetByGroup(9).ToList());
            Assert.IsEmpty(new MatchPlayerService().GetByMatch(9).ToList());
            Assert.IsEmpty(new MatchPlayerService().GetByPlayer(9).ToList());
            Assert.IsEmpty(new MatchService().GetByDate(date.AddYears(1)).ToList());
        }

        [Test]
        public void MatchTeamUpdateSkipsARowThatDoesNotExist()
        {
            var service = new MatchTeamService();
            var id = service.Add(new MatchTeam { TeamId = 1, MatchId = 1, RunsScored = 100 });

            // Id + 1 has no row, so this Update changes nothing and adds no row. GetAll then holds
            // exactly one row, with 150 from the second Update.
            service.Update(new MatchTeam { Id = id + 1, TeamId = 1, MatchId = 1, RunsScored = 5 });
            service.Update(new MatchTeam { Id = id, TeamId = 1, MatchId = 1, RunsScored = 150 });

            Assert.AreEqual(150, service.GetAll().Single().RunsScored);
        }
    }
}

/*
 * Drives the cricket site page by page through Browser: sign in on Admin, build groups, teams and
 * players on Team, add and delete matches on Fixtures, record scores on Match, and read the
 * results on PointsTable. The helpers chain: SignedIn gives a signed-in browser, TeamsInGroup
 * builds teams on it, and Fixture adds a match and reads back its Id for Match.aspx. All tests
 * share one database, so each uses team names no other test uses and checks rows with Contains
 * where other tests' rows may also appear.
 */
using System.Linq;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace Backend.Tests
{
    /// <summary>
    /// The cricket site as its users meet it, over 127.0.0.1; run-tests.sh starts the host with a new
    /// database and names it in CRICKET_SITE. The first two groups, which the points table shows,
    /// are made once here; each test makes teams of its own.
    /// </summary>
    [TestFixture]
    public class WebSiteTests
    {
        private static Browser SignedIn()
        {
            var browser = new Browser().Get("Admin.aspx");
            // Click takes the button name, then field names and values in alternating pairs; a
            // good sign-in lands on /PointsTable.aspx.
            return browser.Click("Button_SignIn", "TextBox_user", "admin", "TextBox_pass", "ADMIN_PASSWORD_PLACEHOLDER");
        }

        [TestFixtureSetUp]
        public void FirstTwoGroups()
        {
            var team = SignedIn().Get("Team.aspx");
            team.Click("Button_AddGroup", "TextBox_AddGroup", "Group A");
            team.Click("Button_AddGroup", "TextBox_AddGroup", "Group B");
        }

        /// <summary>Adds teams to a group and a player to each team, through the Team page.</summary>
        private static Browser TeamsInGroup(string group, params string[] teams)
        {
            // The group is selected first so the teams added next go into it.
            var page = SignedIn().Get("Team.aspx").SelectRow("GroupGrid", group);
            foreach (var team in teams)
            {
                page.Click("Button_AddTeam", "TextBox_AddTeam", team);
                // The new team is selected before the player is added; the player is named after
                // the team, so "Lions" gets "Lions captain".
                page.SelectRow("TeamGrid", team).Click("Button_AddPlayer", "TextBox_AddPlayer", team + " captain");
            }
            // The browser stays on the Team page with the group still selected.
            return page;
        }

        /// <summary>Adds a match between two teams through the Fixtures page and returns its Id.</summary>
        private static int Fixture(Browser browser, string teamA, string teamB)
        {
            var page = browser.Get("Fixtures.aspx");
            // The dropdowns are posted with the option values that Option finds for the shown team
            // names; the date uses the dd-MM-yyyy HH:mm format Fixtures accepts.
            page.Click("Button_AddFixture", "DropDownList_TeamA", page.Option("DropDownList_TeamA", teamA),
                "DropDownList_TeamB", page.Option("DropDownList_TeamB", teamB), "txtDate", "02-03-2013 14:30");
            // The Id is read from the match link whose text is "TeamA -vs- TeamB"; the page HTML
            // is the failure message if no link matches.
            var link = Regex.Match(page.Html, "href=\"Match.aspx\\?id=(\\d+)\">" + teamA + " -vs- " + teamB + "<");
            Assert.IsTrue(link.Success, page.Html);
            return int.Parse(link.Groups[1].Value);
        }

        [Test]
        public void StartPageGoesToThePointsTable()
        {
            Assert.AreEqual("/PointsTable.aspx", new Browser().Get("WebForm1.aspx").Address);
        }

        [Test]
        public void AdminSignsInWithThePasswordAndIsRefusedWithAnother()
        {
            // A wrong password shows "Invalid login", and the Team page then lacks the add-group
            // box.
            var wrong = new Browser().Get("Admin.aspx").Click("Button_SignIn", "TextBox_user", "admin", "TextBox_pass", "secret");
            Assert.AreEqual("Invalid login", wrong.Text("Label1"));
            Assert.IsFalse(wrong.Get("Team.aspx").Html.Contains("TextBox_AddGroup"));

            var right = SignedIn();
            Assert.AreEqual("/PointsTable.aspx", right.Address);
            Assert.IsTrue(right.Get("Team.aspx").Html.Contains("TextBox_AddGroup"));
        }

        [Test]
        public void TeamPageAddsRenamesMovesAndDeletes()
        {
            var page = TeamsInGroup("Group A", "Lions", "Tigers");
            Assert.IsTrue(page.Rows("TeamGrid").Contains("Tigers"));
            Assert.IsTrue(page.Rows("PlayerGrid").Contains("Tigers captain"));

            // Renaming reuses TextBox_AddTeam for the new name.
            page.SelectRow("TeamGrid", "Tigers").Click("Button_RenameTeam", "TextBox_AddTeam", "Panthers");
            CollectionAssert.Contains(page.Rows("TeamGrid"), "Panthers");
            // A team moves by clicking the button labelled with the target group, after which it
            // leaves Group A's list and appears under Group B.
            page.SelectRow("TeamGrid", "Panthers").Click(page.ButtonNamed("Group B"));
            CollectionAssert.DoesNotContain(page.Rows("TeamGrid"), "Panthers");
            page.SelectRow("GroupGrid", "Group B");
            CollectionAssert.Contains(page.Rows("TeamGrid"), "Panthers");

            // The "All" group row lists every team's players, so Lions captain can be picked and
            // moved to Panthers.
            page.SelectRow("GroupGrid", "All").SelectRow("PlayerGrid", "Lions captain").Click(page.ButtonNamed("Panthers"));
            page.SelectRow("TeamGrid", "Panthers");
            CollectionAssert.AreEquivalent(new[] { "Lions captain", "Tigers captain" }, page.Rows("PlayerGrid"));
            // PostBack presses a button without posting any field values.
            page.SelectRow("PlayerGrid", "Lions captain").PostBack("Button_DeletePLayer");
            CollectionAssert.AreEqual(new[] { "Tigers captain" }, page.Rows("PlayerGrid"));
            page.SelectRow("TeamGrid", "Panthers").PostBack("Button_DeleteTeam");
            CollectionAssert.DoesNotContain(page.Rows("TeamGrid"), "Panthers");
        }

        [Test]
        public void TeamPageShowsItsMessagesForEmptyNamesAndNoSelection()
        {
            var page = SignedIn().Get("Team.aspx");

            // A name of only a space counts as empty.
            Assert.AreEqual("Please enter a group name.", page.Click("Button_AddGroup", "TextBox_AddGroup", " ").Text("Label_GroupError"));
            Assert.AreEqual("Please enter a team name.", page.Click("Button_AddTeam", "TextBox_AddTeam", "").Text("Label_TeamError"));
            Assert.AreEqual("Please enter the player name.", page.Click("Button_AddPlayer", "TextBox_AddPlayer", "").Text("Label_PlayerError"));
            Assert.AreEqual("Please select a group first.", page.Click("Button_RenameGroup", "TextBox_AddGroup", "New").Text("Label_GroupError"));
            Assert.AreEqual("Please select a team first.", page.PostBack("Button_DeleteTeam").Text("Label_TeamError"));
            // With no team selected, adding a player gives the "valid team" message.
            Assert.AreEqual("Please select a valid team first.", page.Click("Button_AddPlayer", "TextBox_AddPlayer", "Nobody").Text("Label_PlayerError"));
            // "Group A" already exists from the fixture setup, so adding it again is refused.
            Assert.AreEqual("Group \"Group A\" already exist.", page.Click("Button_AddGroup", "TextBox_AddGroup", "Group A").Text("Label_GroupError"));
        }

        [Test]
        public void FixturesAddsAMatchChecksTheDateAndDeletesIt()
        {
            var browser = TeamsInGroup("Group A", "Hawks", "Owls");
            var page = browser.Get("Fixtures.aspx");
            var hawks = page.Option("DropDownList_TeamA", "Hawks");
            var owls = page.Option("DropDownList_TeamB", "Owls");

            page.Click("Button_AddFixture", "DropDownList_TeamA", hawks, "DropDownList_TeamB", owls, "txtDate", "");
            Assert.AreEqual("Date field is empty", page.Text("Label_FixtureError"));
            // An ISO-style date is refused; only dd-MM-yyyy HH:mm passes.
            page.Click("Button_AddFixture", "DropDownList_TeamA", hawks, "DropDownList_TeamB", owls, "txtDate", "2013-03-02");
            Assert.AreEqual("DateTime format is not valid. Format = dd-MM-yyyy HH:mm", page.Text("Label_FixtureError"));
            Assert.AreEqual("Please select a match first", page.PostBack("Button_DeleteFixture").Text("Label_FixtureError"));

            Fixture(browser, "Hawks", "Owls");
            var row = browser.Rows("MatchGrid").Single(r => r.StartsWith("Hawks -vs- Owls"));
            // Rows joins cells with "|": the input "02-03-2013 14:30" shows as "02 Mar 2013 -
            // 02:30 PM", and the last two cells stay empty until a result is recorded.
            Assert.AreEqual("Hawks -vs- Owls|02 Mar 2013 - 02:30 PM||", row);
            browser.SelectRow("MatchGrid", "Hawks -vs- Owls").PostBack("Button_DeleteFixture");
            Assert.IsFalse(browser.Rows("MatchGrid").Any(r => r.StartsWith("Hawks -vs- Owls")));
        }

        [Test]
        public void MatchPageKeepsScoresAndStatsAndThePointsTableCountsThem()
        {
            var browser = TeamsInGroup("Group A", "Bulls", "Bears");
            // The match page address is kept so the page can be fetched again later.
            var page = "Match.aspx?id=" + Fixture(browser, "Bulls", "Bears");
            var match = browser.Get(page);
            Assert.AreEqual("Bulls", match.Text("Label_TeamA"));

            var captain = match.Option("DropDownList_TeamA", "Bulls captain");
            // A player is added with runs; the row reads "Bulls captain|40" and is deleted before
            // being added again with 55.
            match.Click("Button_TeamAAddPlayer", "DropDownList_TeamA", captain, "TextBox_TeamARunsScored", "40");
            CollectionAssert.AreEqual(new[] { "Bulls captain|40" }, match.Rows("TeamAGrid"));
            match.SelectRow("TeamAGrid", "Bulls captain").PostBack("Button_TeamADeletePlayer");
            CollectionAssert.IsEmpty(match.Rows("TeamAGrid"));
            match.Click("Button_TeamAAddPlayer", "DropDownList_TeamA", captain, "TextBox_TeamARunsScored", "55");

            // "Winner" is the radio group name and RadioButton_TeamAWinner the chosen button,
            // which makes Bulls the winner.
            match.Click("Button_TeamAStats", "TextBox_TeamAExtras", "5", "TextBox_TeamAOversPlayed", "20", "TextBox_TeamAWickets", "3",
                "TextBox_TeamATotalRuns", "150", "Winner", "RadioButton_TeamAWinner");
            match.Click("Button_TeamBStats", "TextBox_TeamBExtras", "2", "TextBox_TeamBOversPlayed", "19.4", "TextBox_TeamBWickets", "8",
                "TextBox_TeamBTotalRuns", "120");
            Assert.AreEqual("Bulls(Winner)", match.Text("Label_TeamA"));
            Assert.AreEqual("150", match.Text("Label_TeamATotalRuns"));
            // A fresh fetch of the match page still shows Bears' 19.4 overs.
            Assert.AreEqual("19.4", browser.Get(page).Text("Label_TeamBTotalOvers"));

            // With the result saved, the fixture row's third cell now names the winner.
            CollectionAssert.Contains(browser.Get("Fixtures.aspx").Rows("MatchGrid"), "Bulls -vs- Bears|02 Mar 2013 - 02:30 PM|Bulls|");
            var table = browser.Get("PointsTable.aspx");
            Assert.AreEqual("Group A", table.Text("Label_GroupA"));
            // The rows read 2, 1.314, 1, 1, 0 for Bulls and 0, -1.314, 1, 0, 1 for Bears; 1.314
            // matches 150/20 minus 120/19.4 (7.5 minus about 6.186) to three places.
            CollectionAssert.Contains(table.Rows("GroupAGrid"), "Bulls|2|1.314|1|1|0");
            CollectionAssert.Contains(table.Rows("GroupAGrid"), "Bears|0|-1.314|1|0|1");
        }
    }
}

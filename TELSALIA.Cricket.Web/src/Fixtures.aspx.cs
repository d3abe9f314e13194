/*
 * Shows every match as a fixture row in a grid sorted by date. A user whose session holds
 * "validuser" = true can add a match from two team dropdowns and a typed date, or delete the
 * selected match. Deleting a match also deletes its match-team and match-player records. Render
 * makes each grid row clickable as a Select postback, and the delete handler reads that selection
 * through SelectedValue. After every add or delete the grid is rebound from the services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TELSALIA.Cricket.Entities;
using TELSALIA.Cricket.Service.Impl;
using TELSALIA.Cricket.Web.mapclass;
using System.Text;
using System.Data;
using System.Globalization;


namespace TELSALIA.Cricket.Web
{
    public partial class Fixtures : System.Web.UI.Page
    {
        
        /// <summary>
        /// The admin panel is hidden unless the session flag is true. The grid and both dropdowns
        /// are filled only on the first request; later postbacks keep them through view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["validuser"] != null)
            {
                // The cast assumes that whatever is stored under "validuser" is a bool.
                if (!(bool)Session["validuser"])
                {
                    Panel_FixtureAdmin.Visible = false;
                }
            }
            else
            {
                Panel_FixtureAdmin.Visible = false;
            }
            if (!IsPostBack)
            {
                FixtureGridBind();
                 TeamService teamServ = new TeamService();
                IEnumerable<Entities.Team> teams = teamServ.GetAll();
                // Both dropdowns bind the same team list, so either one can pick any team,
                // including the same team on both sides.
                DropDownList_TeamA.DataSource = teams.Select(team => team);
                DropDownList_TeamA.DataTextField = "Name";
                DropDownList_TeamA.DataValueField = "Id";
                DropDownList_TeamA.DataBind();

                DropDownList_TeamB.DataSource = teams.Select(team => team);
                DropDownList_TeamB.DataTextField = "Name";
                DropDownList_TeamB.DataValueField = "Id";
                DropDownList_TeamB.DataBind();
            }


        }

        /// <summary>
        /// Builds display rows by loading all matches, sorting them by date and looking up both
        /// teams by id. Team names are joined as "A -vs- B".
        /// </summary>
        public void FixtureGridBind()
        {
            MatchService matchServ = new MatchService();
            List<Entities.Match> matchList = matchServ.GetAllMatches().ToList();
            // The sort is ascending, so the earliest match comes first.
            matchList.Sort((x, y) => DateTime.Compare(x.Date, y.Date));
            List<Fixture> fixtures = new List<Fixture>();
            TeamService teamService = new TeamService();

            foreach (Entities.Match match in matchList)
            {
                Entities.Team t1 = teamService.GetById(match.TeamA);
                Entities.Team t2 = teamService.GetById(match.TeamB);
                // A match is left out of the grid when either of its team ids finds no team.
                if (t1 != null && t2 != null)
                {
                    var fixture = new Fixture
                    {
                        Id = match.Id,
                        Name = new StringBuilder().Append(t1.Name).Append(" -vs- ").Append(t2.Name).ToString(),
                        MatchDate = match.Date.ToString("dd MMM yyyy - hh:mm tt"),
                        Winner = match.Winner == 0 ? "" : teamService.GetById(match.Winner).Name,
                        WonBy = string.Empty
                    };

                    fixtures.Add(fixture);
                }
            }
            // When there are no rows, a blank placeholder with Id -1 is bound, so the grid still
            // renders one row.
            if (fixtures.Count == 0)
            {
                var fixture = new Fixture()
                {
                    Id = -1,
                    Name = string.Empty,
                    MatchDate = string.Empty,
                    Winner = string.Empty,
                    WonBy = string.Empty
                };

                fixtures.Add(fixture);
            }
           
            MatchGrid.DataSource = fixtures.Select(fixture => fixture);
            // Columns are not generated, so the grid's columns must be declared in the page
            // markup.
            MatchGrid.AutoGenerateColumns = false;
            MatchGrid.DataBind();
        }

        /// <summary>
        /// Returns true only when the session holds a boxed bool true; a missing or non-bool value
        /// gives false.
        /// </summary>
        private bool IsValidUser()
        {
            object validUser = Session["validuser"];
            return validUser is bool && (bool)validUser;
        }

        protected void ButtonAddFixture_Click(object sender, EventArgs e)
        {
            // Admin actions are refused here as well as hidden in Page_Load, because a postback
            // can still reach the handler.
            if (!IsValidUser())
            {
                return;
            }
            int idTeamA = int.Parse(DropDownList_TeamA.SelectedValue);
            int idTeamB = int.Parse(DropDownList_TeamB.SelectedValue);
           string date = txtDate.Text.Trim();

            if (date.Equals(string.Empty))
            {
                Label_FixtureError.Text = "Date field is empty";
            }
            else
            {
                DateTime fordate;
                // This check accepts only the exact text pattern dd-MM-yyyy HH:mm with a 24-hour
                // hour. The stored date is parsed separately below.
                if (!DateTime.TryParseExact(date, "dd-MM-yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out fordate))
                {
                    Label_FixtureError.Text = "DateTime format is not valid. Format = dd-MM-yyyy HH:mm";
                }
                else
                {
                    Entities.Match match = new Entities.Match
                    {
                        Date = DateTime.ParseExact(date, "dd-MM-yyyy HH:mm", null),
                        TeamA = idTeamA,
                        TeamB = idTeamB
                    };

                    MatchService matchService = new MatchService();

                    matchService.Add(match);

                    // Rebinding makes the new match appear in its date order.
                    FixtureGridBind();
                }
            }
        }

        protected void Button_DeleteFixtureClick(object sender, EventArgs e)
        {
            if (!IsValidUser())
            {
                return;
            }
            // The selection comes from a row-click postback set up in AddRowSelectToGridView; with
            // nothing selected, nothing is deleted.
            if (MatchGrid.SelectedIndex < 0 || MatchGrid.SelectedValue == null)
            {
                Label_FixtureError.Text = "Please select a match first";
            }
            else
            {
                // The selected row's key value is used as the match id.
                var matchId = MatchGrid.SelectedValue.ToString();
                MatchService  matchService = new MatchService();
                matchService.Delete(int.Parse(matchId));

                MatchTeamService matchTeamService = new MatchTeamService();
                var matchTeamList = matchTeamService.GetAll();
                // All match-team records are loaded, and only those with this match id are kept.
                var matchTeamRelatedToMatchId = matchTeamList.Where(mt => mt.MatchId == int.Parse(matchId)).ToList();
                foreach (var matchTeam in matchTeamRelatedToMatchId)
                {
                    matchTeamService.Delete(matchTeam.Id);
                }
                MatchPlayerService matchPlayerService = new MatchPlayerService();
                // Match-player records tied to the deleted match are removed the same way, one by
                // one.
                var matchPlayerRelatedToMatchId = matchPlayerService.GetAllMatchPlayers().Where(mp => mp.MatchId == int.Parse(matchId)).ToList();
                foreach (var matchPlayer in matchPlayerRelatedToMatchId)
                {
                    matchPlayerService.Delete(matchPlayer.Id);
                }
                FixtureGridBind();
            }
        }

        /// <summary>
        /// The row attributes are added just before output, so every row bound during this request
        /// gets them, including rows from a rebind in an event handler.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            AddRowSelectToGridView(MatchGrid);
            base.Render(writer);
        }

        private void AddRowSelectToGridView(GridView gv)
        {
            foreach (GridViewRow gvr in gv.Rows)
            { 
                gvr.Attributes["onmouseover"] = "this.style.cursor='pointer'";
                gvr.Attributes["onmouseout"] = "this.style.textDecoration='none';";
                // Builds a postback for the grid with the "Select$index" argument, which the
                // GridView treats as a select command that sets SelectedIndex. Passing true
                // registers the argument for event validation.
                gvr.Attributes.Add("onclick", this.Page.ClientScript.GetPostBackEventReference(gv, "Select$" + gvr.RowIndex.ToString(), true));
            }
        }
    }
}

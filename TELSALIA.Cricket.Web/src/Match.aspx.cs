/*
 * Shows and edits one match's scorecard for its two teams. The first query-string value picks the
 * match; Page_Load puts the match id and both team ids into ViewState, and every handler reads
 * them back from there. TeamGridBind fills each side's player grid and its dropdown of players not
 * yet added. UpdateTeamMatchSummary loads saved team totals into both labels and input boxes.
 * UpdateTeamStats saves one side's totals, mirrors them into the opponent's bowling figures and,
 * when the winner box is ticked, records the winner. The edit panels appear only when the session
 * flag set on sign-in is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TELSALIA.Cricket.Service.Impl;
using TELSALIA.Cricket.Web.mapclass;

namespace TELSALIA.Cricket.Web
{
    public partial class Match : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both panels start visible and are hidden unless the flag is present and true, so a
            // missing flag and a false flag give the same read-only view.
            if (Session["validuser"] != null)
            {
                if (!(bool)Session["validuser"])
                {
                    Panel_TeamAAdmin.Visible = false;
                    Panel_TeamBAdmin.Visible = false;
                }
            }
            else
            {
                Panel_TeamAAdmin.Visible = false;
                Panel_TeamBAdmin.Visible = false;
            }
            if (!IsPostBack)
            {
                // Takes the first query-string value by position, whatever its name, and int.Parse
                // throws if it is not numeric; with no query string the id is -1.
                int reqMatchId = Request.QueryString.Count > 0 ? int.Parse(Request.QueryString[0]) : -1;
                ViewState["MatchId"] = reqMatchId;
                var matchservice = new MatchService();
                var m = matchservice.GetById(reqMatchId);
                // A page opened without a match id binds nothing, so the grids, dropdowns and
                // summary stay empty.
                if (reqMatchId != -1)
                {
                    ViewState["TeamAId"] = m.TeamA;
                    ViewState["TeamBId"] = m.TeamB;
                    TeamGridBind(m.TeamA, reqMatchId, TeamAGrid, Label_TeamA, DropDownList_TeamA);
                    TeamGridBind(m.TeamB, reqMatchId, TeamBGrid, Label_TeamB, DropDownList_TeamB);
                    UpdateTeamMatchSummary();
                }
                
            }
        }

        #region methods

        /// <summary>
        /// The match-player list covers both sides, so each entry is kept only if its PlayerId is
        /// in this team's squad; that is what splits one list into the two team grids.
        /// </summary>
        private void TeamGridBind(int teamId, int matchId, GridView TeamGrid, Label TeamLabel,DropDownList PlayerSelector)
        {
            var teamService = new TeamService();
            var team = teamService.GetById(teamId);
            TeamLabel.Text = team.Name;
            var playerservice = new PlayerService();
            var teamplayer = playerservice.GetByTeam(teamId);
            var matchplayerservice = new MatchPlayerService();
            var matchPlayers = matchplayerservice.GetByMatch(matchId);
            var scorelist = new List<Scorecard>();
            foreach (var matchPlayer in matchPlayers)
            {
                var player = teamplayer.FirstOrDefault(p => p.Id.Equals(matchPlayer.PlayerId));
                if (player != null)
                {
                    // Id is the match-player row id, not the player id; the delete handlers parse
                    // the grid's SelectedValue as this id and delete by it.
                    var score = new Scorecard
                    {
                        Id = matchPlayer.Id,
                        PlayerId = matchPlayer.PlayerId,
                        Name = player.Name,
                        RunsScored = matchPlayer.RunsScored.ToString()
                    };
                    scorelist.Add(score);
                }
            }

            TeamGrid.DataSource = scorelist.Select(score => score);
            // With auto-generation off, only the columns declared in the page markup are shown.
            TeamGrid.AutoGenerateColumns = false;
            TeamGrid.DataBind();
            
            // Offers only squad players who have no entry in this match yet; e.g. squad 1, 2, 3
            // with player 2 already scored leaves 1 and 3 in the dropdown.
            var remainingplayerlist = teamplayer.Select(p => p).Where(p => !matchPlayers.Any(mp => mp.PlayerId.Equals(p.Id)));
            PlayerSelector.DataSource = remainingplayerlist.Select(rp => rp);
            PlayerSelector.DataTextField = "Name";
            PlayerSelector.DataValueField = "Id";
            PlayerSelector.DataBind();
        }

        

        #endregion
        #region Team Player Changes

        protected void Button_AddScoreTeamAClick(object sender, EventArgs e)
        {

            // The index is -1 when the dropdown has no items, for example once every squad player
            // has been added.
            if (DropDownList_TeamA.SelectedIndex == -1)
            {
                Label_MatchTeamAError.Text = "Invalid player selection.";
            }
            else
            {
                // Blank runs are stored as "0"; any other text that is not an integer makes
                // int.Parse throw.
                var score = new Scorecard
                {
                    PlayerId = int.Parse(DropDownList_TeamA.SelectedValue),
                    Name = DropDownList_TeamA.SelectedItem.Text,
                    RunsScored = TextBox_TeamARunsScored.Text.Trim().Equals(string.Empty) ? "0" : TextBox_TeamARunsScored.Text.Trim()
                };
                var m = new Entities.MatchPlayer
                {
                    PlayerId = score.PlayerId,
                    RunsScored = int.Parse(score.RunsScored),
                    MatchId = int.Parse(ViewState["MatchId"].ToString())
                };
                var matchplayerservice = new MatchPlayerService();
                matchplayerservice.Add(m);
                // Rebinding after the add moves the player from the dropdown into the grid, so the
                // same player cannot be picked twice.
                TeamGridBind(int.Parse(ViewState["TeamAId"].ToString()), int.Parse(ViewState["MatchId"].ToString()),TeamAGrid,Label_TeamA,DropDownList_TeamA);
            }
        }

        protected void Button_AddScoreTeamBClick(object sender, EventArgs e)
        {
            if (DropDownList_TeamB.SelectedIndex == -1)
            {
                Label_MatchTeamBError.Text = "Invalid player selection.";
            }
            else
            {
                var score = new Scorecard
                {
                    PlayerId = int.Parse(DropDownList_TeamB.SelectedValue),
                    Name = DropDownList_TeamB.SelectedItem.Text,
                    RunsScored = TextBox_TeamBRunsScored.Text.Trim().Equals(string.Empty) ? "0" : TextBox_TeamBRunsScored.Text.Trim()
                };
                var m = new Entities.MatchPlayer
                {
                    PlayerId = score.PlayerId,
                    RunsScored = int.Parse(score.RunsScored),
                    MatchId = int.Parse(ViewState["MatchId"].ToString())
                };
                var matchplayerservice = new MatchPlayerService();
                matchplayerservice.Add(m);
                TeamGridBind(int.Parse(ViewState["TeamBId"].ToString()), int.Parse(ViewState["MatchId"].ToString()), TeamBGrid, Label_TeamB, DropDownList_TeamB);
            }
        }

        protected void Button_AddUpdateTeamAStatsClick(object sender, EventArgs e)
        {
            // The last argument 1 makes team A the side being saved and team B the opponent; team
            // B's handler passes 2 for the reverse.
            UpdateTeamStats(TextBox_TeamAExtras, TextBox_TeamAOversPlayed, TextBox_TeamAWickets, TextBox_TeamATotalRuns,RadioButton_TeamAWinner,Label_TeamA,Label_TeamB,Label_TeamAExtras,Label_TeamATotalOvers,Label_TeamAWickets,Label_TeamATotalRuns,1);
        }

        protected void Button_AddUpdateTeamBStatsClick(object sender, EventArgs e)
        {
            UpdateTeamStats(TextBox_TeamBExtras, TextBox_TeamBOversPlayed, TextBox_TeamBWickets, TextBox_TeamBTotalRuns,RadioButton_TeamBWinner,Label_TeamA,Label_TeamB,Label_TeamBExtras,Label_TeamBTotalOvers,Label_TeamBWickets,Label_TeamBTotalRuns,2);
        }
        #endregion

        #region Player Row Select

        protected void Button_DeleteScoreTeamAClick(object sender, EventArgs e)
        {
            // A row is selected by clicking it, through the postback that Render attaches to each
            // row.
            if(TeamAGrid.SelectedIndex == -1)
            {
                Label_MatchTeamAError.Text = "Invalid selection";
            }
            else
            {
                var matchplayerid = int.Parse(TeamAGrid.SelectedValue.ToString());
                var matchplayerservice = new MatchPlayerService();
                matchplayerservice.Delete(matchplayerid);
                TeamGridBind(int.Parse(ViewState["TeamAId"].ToString()), int.Parse(ViewState["MatchId"].ToString()), TeamAGrid, Label_TeamA, DropDownList_TeamA);
            }
        }

        protected void Button_DeleteScoreTeamBClick(object sender, EventArgs e)
        {
            if(TeamBGrid.SelectedIndex == -1)
            {
                Label_MatchTeamBError.Text = "Invalid selection";
            }
            else
            {
                var matchplayerid = int.Parse(TeamBGrid.SelectedValue.ToString());
                var matchplayerservice = new MatchPlayerService();
                matchplayerservice.Delete(matchplayerid);
                TeamGridBind(int.Parse(ViewState["TeamBId"].ToString()), int.Parse(ViewState["MatchId"].ToString()),TeamBGrid,Label_TeamB,DropDownList_TeamB);
            }
        }
        #endregion

        #region TEam Match Summary

        /// <summary>
        /// Needs the three ViewState ids set first, which Page_Load does before calling this. It
        /// loads every match-team row and keeps, for each side, the first row for this match and
        /// that team.
        /// </summary>
        protected void UpdateTeamMatchSummary()
        {
            var matchteamsservice = new MatchTeamService();
            var matchteams = matchteamsservice.GetAll().ToList();
            var matchId = int.Parse(ViewState["MatchId"].ToString());
            var teamAId = int.Parse(ViewState["TeamAId"].ToString());
            var teamBId = int.Parse(ViewState["TeamBId"].ToString());
            var teamA = matchteams.Where(mt => mt.MatchId.Equals(matchId) && mt.TeamId.Equals(teamAId)).FirstOrDefault();
            var teamB = matchteams.Where(mt => mt.MatchId.Equals(matchId) && mt.TeamId.Equals(teamBId)).FirstOrDefault();

            if(teamA != null)
            {
                // The text boxes receive the same values as the labels, so the edit form opens
                // pre-filled with the saved figures.
                Label_TeamAExtras.Text = teamA.Extras.ToString();
                Label_TeamATotalOvers.Text = teamA.OversPlayed.ToString();
                Label_TeamAWickets.Text = teamA.Wickets.ToString();
                Label_TeamATotalRuns.Text = teamA.RunsScored.ToString();
                TextBox_TeamAExtras.Text = teamA.Extras.ToString();
                TextBox_TeamAOversPlayed.Text = teamA.OversPlayed.ToString();
                TextBox_TeamAWickets.Text = teamA.Wickets.ToString();
                TextBox_TeamATotalRuns.Text = teamA.RunsScored.ToString();
                if (teamA.HasWon)
                {
                    // The marker is appended to the team name set by TeamGridBind earlier in the
                    // same request.
                    Label_TeamA.Text += "(Winner)";
                    RadioButton_TeamAWinner.Checked = true;
                }
            }
            if(teamB !=null)
            {
                Label_TeamBExtras.Text = teamB.Extras.ToString();
                Label_TeamBTotalOvers.Text = teamB.OversPlayed.ToString();
                Label_TeamBWickets.Text = teamB.Wickets.ToString();
                Label_TeamBTotalRuns.Text = teamB.RunsScored.ToString();
                TextBox_TeamBExtras.Text = teamB.Extras.ToString();
                TextBox_TeamBOversPlayed.Text = teamB.OversPlayed.ToString();
                TextBox_TeamBWickets.Text = teamB.Wickets.ToString();
                TextBox_TeamBTotalRuns.Text = teamB.RunsScored.ToString();
                if (teamB.HasWon)
                {
                    Label_TeamB.Text += "(Winner)";
                    RadioButton_TeamBWinner.Checked = true;
                }
            }
        }

        /// <summary>
        /// Saves one side's totals from its text boxes, then updates the opponent's row and the
        /// labels. teamSelector 1 means team A is saved; any other value means team B.
        /// </summary>
        private void UpdateTeamStats(TextBox tExtras, TextBox tOversPlayed, TextBox tWickets, TextBox tTotalRuns, RadioButton rWinner,Label lTeamA,Label lTeamB, Label lExtras, Label lOversPlayed, Label lWickets, Label lTotalRuns,int teamSelector)
        {
            // Blank boxes default to zero, with "0.0" for overs because it is parsed as a double;
            // non-numeric text makes the parse calls below throw.
            var extras = tExtras.Text.Trim().Equals(string.Empty) ? "0" : tExtras.Text.Trim();
            var overbowled = tOversPlayed.Text.Trim().Equals(string.Empty) ? "0.0" : tOversPlayed.Text.Trim();
            var wickets = tWickets.Text.Trim().Equals(string.Empty) ? "0" : tWickets.Text.Trim();
            var totalruns = tTotalRuns.Text.Trim().Equals(string.Empty) ? "0" : tTotalRuns.Text.Trim();
            var winner = rWinner.Checked;

            
            var matchId = int.Parse(ViewState["MatchId"].ToString());
            var teamAId = int.Parse(ViewState["TeamAId"].ToString());
            var teamBId = int.Parse(ViewState["TeamBId"].ToString());
            var matchteamsservice = new MatchTeamService();
            var matchteams = matchteamsservice.GetAll().ToList();
            var teamAT = matchteams.Where(mt => mt.MatchId.Equals(matchId) && mt.TeamId.Equals(teamAId)).FirstOrDefault();
            var teamBT = matchteams.Where(mt => mt.MatchId.Equals(matchId) && mt.TeamId.Equals(teamBId)).FirstOrDefault();

            // With teamSelector 2, matchTeam is team B's row and matchTeamB is team A's row;
            // either can be null if no row exists yet.
            var matchTeam = teamSelector == 1 ? teamAT : teamBT;
            var matchTeamB = teamSelector == 1 ? teamBT : teamAT;

            if(matchTeam == null)
            {
                var m = new Entities.MatchTeam
                {
                    MatchId = matchId,
                    OversPlayed = double.Parse(overbowled),
                    RunsScored = int.Parse(totalruns),
                    TeamId = teamSelector == 1 ? teamAId : teamBId,
                    Wickets = int.Parse(wickets),
                    Extras = int.Parse(extras),
                    HasWon = winner
                };
                matchteamsservice.Add(m);
            }
            else
            {
                // An existing row has all its batting fields and its winner flag overwritten by
                // the form values.
                matchTeam.MatchId = matchId;
                matchTeam.OversPlayed = double.Parse(overbowled);
                matchTeam.RunsScored = int.Parse(totalruns);
                matchTeam.TeamId = teamSelector == 1 ? teamAId : teamBId;
                matchTeam.Wickets = int.Parse(wickets);
                matchTeam.Extras = int.Parse(extras);
                matchTeam.HasWon = winner;
                matchteamsservice.Update(matchTeam);
            }
            
            // Also add/update opposite entry for readings between teams

            if(matchTeamB == null)
            {
                //Add

                var m = new Entities.MatchTeam
                {
                    MatchId = matchId,
                    TeamId = teamSelector == 1 ? teamBId : teamAId,
                    OversBowled = double.Parse(overbowled),
                    RunsConceeded = int.Parse(totalruns)
                };
                // The opponent's row takes this side's overs and runs as its overs bowled and runs
                // conceded; e.g. team A saving 150 runs in 20.0 overs gives team B OversBowled
                // 20.0 and RunsConceeded 150.
                matchteamsservice.Add(m);
            }
            else
            {
                // Only the bowling fields change here, so the opponent's own batting figures stay
                // as saved.
                matchTeamB.OversBowled = double.Parse(overbowled);
                matchTeamB.RunsConceeded = int.Parse(totalruns);
                matchteamsservice.Update(matchTeamB);
            }

            // The labels show the entered text after trimming and defaulting, not the parsed
            // numbers.
            lExtras.Text = extras;
            lOversPlayed.Text = overbowled;
            lWickets.Text = wickets;
            lTotalRuns.Text = totalruns;
            // When the box is unticked, only this side's HasWon is saved as false; the opponent's
            // flag, the match winner and the labels are left unchanged.
            if(winner)
            {
                var labelfortext = teamSelector == 1 ? lTeamA : lTeamB;
                var labelforopp = teamSelector == 1 ? lTeamB : lTeamA;
                // The Contains check keeps a second save from adding the marker twice.
                if (!labelfortext.Text.Contains("Winner"))
                {
                    labelfortext.Text += "(Winner)";
                }
                if(labelforopp.Text.Contains("Winner"))
                {
                    labelforopp.Text = labelforopp.Text.Replace("(Winner)", "");
                }
                // Clears the opponent's winner flag so at most one of the two rows is marked as
                // the winner. When the opponent row was newly added above, matchTeamB is still
                // null, so this step is skipped.
                if(matchTeamB != null)
                {
                    matchTeamB.HasWon = false;
                    matchteamsservice.Update(matchTeamB);
                }

                // Also update winner on Match table

                var matchservice = new MatchService();
                var currmatch = matchservice.GetById(matchId);
                // The match's Winner holds the winning team's id.
                currmatch.Winner = teamSelector == 1 ? teamAId : teamBId;
                matchservice.Update(currmatch);                
            }
        }
        #endregion

        #region Render
        /// <summary>
        /// Row attributes are added here, after all binding in the request, so the rows being
        /// rendered are the final ones.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            AddRowSelectToGridView(TeamAGrid);
            AddRowSelectToGridView(TeamBGrid);
            base.Render(writer);
        }
        private void AddRowSelectToGridView(GridView gv)
        {
            foreach (GridViewRow row in gv.Rows)
            {
                row.Attributes["onmouseover"] = "this.style.cursor='pointer'";
                row.Attributes["onmouseout"] = "this.style.textDecoration='none';";
                // The "Select$n" argument makes the GridView select row n on postback. Passing
                // true registers the argument for event validation, which ASP.NET allows only
                // during Render; without it the postback would be rejected.
                row.Attributes.Add("onclick", this.Page.ClientScript.GetPostBackEventReference(gv, "Select$" + row.RowIndex.ToString(), true));

            }
        }
        #endregion
    }
}

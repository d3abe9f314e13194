/*
 * Builds a points table for each of two groups on every request, from per-match team records. A
 * win earns 2 points, and run rate is runs scored per over played minus runs conceded per over
 * bowled. Each group's rows are sorted by points, then by run rate, and bound to that group's
 * grid.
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


namespace TELSALIA.Cricket.Web
{
    public partial class PointsTable : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadPointsTable();
        }

        private void LoadPointsTable()
        {
            var matchTeamsList = new MatchTeamService().GetAll().ToList();
            var matchList = new MatchService().GetAllMatches().ToList();
            var teamsList = new TeamService().GetAll().ToList();
            var groupsList = new GroupService().GetAll().ToList();

            // This needs at least two groups, and only the first two in the returned order are
            // shown.
            var GroupA = groupsList[0];
            var GroupB = groupsList[1];

            Label_GroupA.Text = GroupA.Name;
            Label_GroupB.Text = GroupB.Name;

            var GroupAPoints = GetGroupWiseTable(GroupA, teamsList, matchTeamsList);
            var GroupBPoints = GetGroupWiseTable(GroupB, teamsList, matchTeamsList);

            GroupAPoints = GroupAPoints.OrderByDescending(gt => gt.Points).ThenByDescending(gt => gt.RunRate).ToList();
            GroupBPoints = GroupBPoints.OrderByDescending(gt => gt.Points).ThenByDescending(gt => gt.RunRate).ToList();

            BindPointsGrid(GroupAGrid, GroupAPoints);
            BindPointsGrid(GroupBGrid, GroupBPoints);
        }

        private void BindPointsGrid(GridView grid, List<TeamPoints> group)
        {
            grid.DataSource = group;
            grid.AutoGenerateColumns = false;
            grid.DataBind();
        }
       

        /// <summary>
        /// Returns one row for each team whose Group equals this group's Id, totalling that team's
        /// match-team records. A team with no records gets zero for everything.
        /// </summary>
        private List<TeamPoints> GetGroupWiseTable(Group group, List<Entities.Team> teams, List<MatchTeam> matchTeams)
        {        
            var teamPointsList = new List<TeamPoints>();
            var filteredTeamList = teams.Where(t => t.Group == group.Id).ToList();
            foreach (var team in filteredTeamList)
            {
                var teamRelatedMatch = matchTeams.Where(mt => mt.TeamId == team.Id).ToList();

                int points = 0;
                int runScored=0;
                int runsConceeded=0;
                double oversBowled = 0;
                double oversPlayed = 0;

                int matchCount = teamRelatedMatch.Count();
                int matchesWon = teamRelatedMatch.Where(m => m.HasWon == true).Count();
                // HasWon is a bool, so Won plus Lost always equals Matchplayed.
                int matchesLost = teamRelatedMatch.Where(m => m.HasWon == false).Count();

                foreach (var match in teamRelatedMatch)
                {
                    if (match.HasWon)
                    {
                        points += 2;
                    }

                    runScored += match.RunsScored;
                    runsConceeded += match.RunsConceeded;
                    oversBowled += match.OversBowled;
                    oversPlayed += match.OversPlayed;
                }
                
               // For example, 150 runs over 20 overs played and 120 conceded over 20 overs bowled
               // gives 7.5 − 6 = 1.5.
               double runRate = (((double)runScored) / oversPlayed) - (((double)runsConceeded) / oversBowled);
               // A team with no overs and no runs gives 0/0, which is NaN; it is shown as 0 so
               // that sorting and display work.
               runRate = Double.IsNaN(runRate) ? 0 : runRate;
               
                var teamPoints = new TeamPoints();
                teamPoints.GroupId = group.Id;
                teamPoints.Points = points;
                teamPoints.TeamName = team.Name;
                // Rounded to three decimal places, after the totals are computed and before
                // sorting.
                teamPoints.RunRate = Math.Round( runRate,3);
                teamPoints.Matchplayed = matchCount;
                teamPoints.Won = matchesWon;
                teamPoints.Lost = matchesLost;
                teamPointsList.Add(teamPoints);
            }

            return teamPointsList;
        }
    }



}

/*
 * Code-behind for a page that shows groups, teams and players in three linked grids and lets users
 * whose session marks them valid add, rename, delete and reassign them. Choosing a group filters
 * the team grid, and choosing a team filters the player grid. The group and team lists each get an
 * extra "All" row with Id 0 at index 0, and an id of 0 means "no filter" or "no valid selection".
 * Handlers call the service classes and then rebind in group, team, player order, because each
 * bind reads the selection of the grid above it. Render turns every row into a click-to-select
 * target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TELSALIA.Cricket.Entities;
using TELSALIA.Cricket.Service.Impl;

namespace TELSALIA.Cricket.Web
{
    public partial class Team : System.Web.UI.Page
    {
        /// <summary>
        /// Hides the admin panels unless Session["validuser"] holds true, whether the key is
        /// missing or false. The grids are bound on every request, postbacks included, before any
        /// button or selection handler runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            //use sessions since this is simple
            if (Session["validuser"] != null)
            {
                // The cast assumes the session value is a bool; any other stored type throws here.
                if (!(bool)Session["validuser"])
                {
                    Panel_GroupAdmin.Visible = false;
                    Panel_TeamAdmin.Visible = false;
                    Panel_PlayerAdmin.Visible = false;
                }
            }
            else
            {
                Panel_GroupAdmin.Visible = false;
                Panel_TeamAdmin.Visible = false;
                Panel_PlayerAdmin.Visible = false;
            }
            // Each bind clears its grid's error and success labels, so a message set by a handler
            // only survives if no bind runs after it.
            GroupGridBind();
            TeamGridBind();
            PlayerGridBind();
        }
        /// <summary>
        /// Bind the players when a team is selected
        /// </summary>
        protected void TeamGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            PlayerGridBind();
        }
        /// <summary>
        /// bind the teams when a group is selected
        /// </summary>
        protected void GroupGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The team list is about to be refiltered for the new group, so the old row index
            // would point at a different team. Resetting it to -1 also makes PlayerGridBind show
            // all players.
            TeamGrid.SelectedIndex = -1;
            TeamGridBind();
            PlayerGridBind();
        }
        /// <summary>
        /// The row scripts are attached here, after any handler has rebound the grids, so the rows
        /// actually rendered get them. Passing true to GetPostBackEventReference registers the
        /// argument for event validation, which ASP.NET only permits during Render.
        /// </summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            //causes the gridview to act more like a list box so the user can
            //hover over the rows and choose, by the way everyone can see these bosses 
            //no admin required to view them
            AddRowSelectToGridView(GroupGrid);
            AddRowSelectToGridView(TeamGrid);
            AddRowSelectToGridView(PlayerGrid);
            base.Render(writer);
        }
        private void AddRowSelectToGridView(GridView gv)
        {
            // The "Select$n" argument makes the postback run the grid's built-in select command
            // for row n, which raises SelectedIndexChanged. For example, clicking the third row
            // posts "Select$2".
            foreach (GridViewRow gvr in gv.Rows)
            {
                gvr.Attributes["onmouseover"] = "this.style.cursor='pointer'";
                gvr.Attributes["onmouseout"] = "this.style.textDecoration='none';";
                gvr.Attributes.Add("onclick", this.Page.ClientScript.GetPostBackEventReference(gv, "Select$" + gvr.RowIndex.ToString(), true));
            }
        }

        /// <summary>
        /// Names are trimmed and compared with string.Equals, which is ordinal and case-sensitive,
        /// so "Lions" and "lions" count as different teams. The duplicate check loads every team.
        /// </summary>
        protected void Button_AddTeamClick(object sender, EventArgs e)
        {
            String teamName = TextBox_AddTeam.Text.Trim();
            if (teamName.Equals(string.Empty))
            {
                Label_TeamError.Text = "Please enter a team name.";
            }
            else
            {
                TeamService ts = new TeamService();
                List<TELSALIA.Cricket.Entities.Team> teamList = ts.GetAll().ToList();
                bool exist = teamList.Any(t => t.Name.Equals(teamName));
                if (exist)
                {
                    Label_TeamError.Text = "Team \"" + teamName + "\" already exist.";
                }
                else
                {
                    int groupId = -1;
                    // Selecting the "All" group row gives groupId 0, which still passes the > -1
                    // test below, so the team is stored with Group 0. With no selection at all,
                    // Group keeps the entity's default.
                    if (GroupGrid.SelectedIndex != -1)
                    {
                        groupId = Convert.ToInt32(GroupGrid.DataKeys[GroupGrid.SelectedRow.RowIndex].Value);
                    }
                    TELSALIA.Cricket.Entities.Team teamToAdd = new TELSALIA.Cricket.Entities.Team { Name = teamName };
                    if (groupId > -1)
                    {
                        teamToAdd.Group = groupId;
                    }

                    // Only a result above -1 triggers the rebind; otherwise the page shows no
                    // message.
                    if (ts.Add(teamToAdd) > -1)
                    {
                        TeamGridBind();
                    }
                }
            }
        }

        protected void Button_AddPlayerClick(object sender, EventArgs e)
        {
            String playerName = TextBox_AddPlayer.Text.Trim();
            if (playerName.Equals(string.Empty))
            {
                Label_PlayerError.Text = "Please enter the player name.";
            }
            else
            {
                PlayerService ps = new PlayerService();
                List<TELSALIA.Cricket.Entities.Player> playerList = ps.GetAllPlayers().ToList();
                bool exist = playerList.Any(p => p.Name.Equals(playerName));
                if (exist)
                {
                    Label_PlayerError.Text = "Player \"" + playerName + "\" already exist.";
                }
                else
                {
                    // The test is > 0 rather than > -1 because index 0 is the "All" row, so a
                    // player can only be added to a real team.
                    if (TeamGrid.SelectedIndex > 0)
                    {
                        int teamId = Convert.ToInt32(TeamGrid.DataKeys[TeamGrid.SelectedRow.RowIndex].Value);
                        TELSALIA.Cricket.Entities.Player playerToAdd = new TELSALIA.Cricket.Entities.Player { Name = playerName, TeamId = teamId };
                        if (ps.Add(playerToAdd) > -1)
                        {
                            PlayerGridBind();
                        }
                    }
                    else
                    {
                        Label_PlayerError.Text = "Please select a valid team first.";
                    }
                }
            }
        }
        protected void Button_AddGroupClick(object sender, EventArgs e)
        {
            String groupName = TextBox_AddGroup.Text.Trim();
            if (groupName.Equals(string.Empty))
            {
                Label_GroupError.Text = "Please enter a group name.";
            }
            else
            {
                GroupService gs = new GroupService();
                List<TELSALIA.Cricket.Entities.Group> groupList = gs.GetAll().ToList();
                bool exist = groupList.Any(t => t.Name.Equals(groupName));
                if (exist)
                {
                    Label_GroupError.Text = "Group \"" + groupName + "\" already exist.";
                }
                else
                {
                    TELSALIA.Cricket.Entities.Group groupToAdd = new TELSALIA.Cricket.Entities.Group { Name = groupName };
                    if (gs.Add(groupToAdd) > -1)
                    {
                        GroupGridBind();
                        TeamGridBind();
                        PlayerGridBind();
                    }
                }
            }
        }

        protected void Button_DeleteTeamClick(object sender, EventArgs e)
        {
            // Index 0 is the "All" row, so it is rejected like no selection.
            if (TeamGrid.SelectedIndex > 0)
            {
                int teamId = Convert.ToInt32(TeamGrid.DataKeys[TeamGrid.SelectedRow.RowIndex].Value);
                TeamService ts = new TeamService();
                ts.Delete(teamId);
                // Clearing the selection before rebinding stops PlayerGridBind from reading the
                // index of a row that no longer exists, so it falls back to all players.
                TeamGrid.SelectedIndex = -1;
                TeamGridBind();
                PlayerGridBind();
            }
            else
            {
                Label_TeamError.Text = "Please select a team first.";
            }
        }

        protected void Button_DeletePlayerClick(object sender, EventArgs e)
        {
            // The player grid has no "All" row, so index 0 is a real player and only -1 means
            // nothing is selected.
            if (PlayerGrid.SelectedIndex > -1)
            {
                int playerId = Convert.ToInt32(PlayerGrid.DataKeys[PlayerGrid.SelectedRow.RowIndex].Value);
                PlayerService ps = new PlayerService();
                // The id has already been read, so clearing the selection first does not affect
                // the delete. The rebind then starts with nothing selected.
                PlayerGrid.SelectedIndex = -1;
                ps.Delete(playerId);

                PlayerGridBind();
            }
            else
            {
                Label_PlayerError.Text = "Please select a player first.";
            }
        }
        protected void Button_DeleteGroupClick(object sender, EventArgs e)
        {
            // Index 0 is the "All" row and cannot be deleted.
            if (GroupGrid.SelectedIndex > 0)
            {
                int groupId = Convert.ToInt32(GroupGrid.DataKeys[GroupGrid.SelectedRow.RowIndex].Value);
                GroupService gs = new GroupService();
                gs.Delete(groupId);
                GroupGrid.SelectedIndex = -1;
                // Both selections are cleared, so the rebinds that follow show all groups, all
                // teams and all players.
                TeamGrid.SelectedIndex = -1;
                GroupGridBind();
                TeamGridBind();
                PlayerGridBind();

            }
            else
            {
                Label_GroupError.Text = "Please select a group first.";
            }
        }
        protected void Button_RenameGroupClick(object sender, EventArgs e)
        {
            // SelectedValue is the selected row's data key. A null key or the "All" row's Id of 0
            // both give 0, which is treated as no selection.
            int id = GroupGrid.SelectedValue == null ? 0 : Int32.Parse(GroupGrid.SelectedValue.ToString());
            String newName = TextBox_AddGroup.Text.Trim();
            if (id == 0)
            {
                Label_GroupError.Text = "Please select a group first.";
            }
            else
            {

                if (newName.Length.Equals(0))
                {
                    Label_GroupError.Text = "Enter a new group name first.";
                }
                else
                {
                    GroupService gs = new GroupService();
                    List<TELSALIA.Cricket.Entities.Group> groupList = gs.GetAll().ToList();
                    // The new name is checked against every group, including the one being
                    // renamed, so renaming a group to its current name is reported as a duplicate.
                    bool exist = groupList.Any(g => g.Name.Equals(newName));
                    if (exist)
                    {
                        Label_GroupError.Text = "Group \"" + newName + "\" already exist";
                    }
                    else
                    {

                        // The entity is fetched fresh by id and only its name is changed before
                        // Update, so its other fields are kept as stored.
                        TELSALIA.Cricket.Entities.Group updateGroup = gs.GetById(id);
                        updateGroup.Name = newName;
                        gs.Update(updateGroup);
                        GroupGridBind();
                    }
                }
            }
        }
        protected void Button_RenameTeamClick(object sender, EventArgs e)
        {
            // Same scheme as the group rename: the "All" row and no selection both give id 0.
            int id = TeamGrid.SelectedValue == null ? 0 : Int32.Parse(TeamGrid.SelectedValue.ToString());
            String newName = TextBox_AddTeam.Text.Trim();
            if (id == 0)
            {
                Label_TeamError.Text = "Please select a team first.";
            }
            else
            {

                if (newName.Length.Equals(0))
                {
                    Label_TeamError.Text = "Enter a new team name first.";
                }
                else
                {
                    TeamService ts = new TeamService();
                    List<TELSALIA.Cricket.Entities.Team> teamList = ts.GetAll().ToList();
                    bool exist = teamList.Any(t => t.Name.Equals(newName));
                    if (exist)
                    {
                        Label_TeamError.Text = "Team \"" + newName + "\" already exist";
                    }
                    else
                    {

                        TELSALIA.Cricket.Entities.Team updateTeam = ts.GetById(id);
                        updateTeam.Name = newName;
                        ts.Update(updateTeam);
                        TeamGridBind();
                    }
                }
            }
        }
        protected void Button_RenamePlayerClick(object sender, EventArgs e)
        {
            // The player grid has no "All" row, so id 0 only results from a null key or a player
            // whose stored id is 0.
            int id = PlayerGrid.SelectedValue == null ? 0 : Int32.Parse(PlayerGrid.SelectedValue.ToString());
            String newName = TextBox_AddPlayer.Text.Trim();
            if (id == 0)
            {
                Label_PlayerError.Text = "Please select a player first.";
            }
            else
            {

                if (newName.Length.Equals(0))
                {
                    Label_PlayerError.Text = "Enter a new player name first.";
                }
                else
                {
                    PlayerService ps = new PlayerService();
                    List<TELSALIA.Cricket.Entities.Player> playerList = ps.GetAllPlayers().ToList();
                    bool exist = playerList.Any(p => p.Name.Equals(newName));
                    if (exist)
                    {
                        Label_PlayerError.Text = "Player \"" + newName + "\" already exist.";
                    }
                    else
                    {

                        TELSALIA.Cricket.Entities.Player updatePlayer = ps.GetById(id);
                        updatePlayer.Name = newName;
                        ps.Update(updatePlayer);
                        PlayerGridBind();
                    }
                }
            }
        }
        /// <summary>
        /// The group id comes from the clicked item's CommandArgument, and the team id comes from
        /// TeamGrid's selected row.
        /// </summary>
        protected void Button_AddToGroup(object sender, CommandEventArgs e)
        {
            int groupId = Int32.Parse(e.CommandArgument.ToString());
            if (TeamGrid.SelectedIndex == -1)
            {
                Label_TeamError.Text = "Please select a team first.";
            }
            else
            {
                int teamId = Int32.Parse(TeamGrid.SelectedValue.ToString());
                // The "All" team row carries Id 0, so selecting it ends here.
                if (teamId == 0)
                {
                    Label_TeamError.Text = "Please select a valid team.";

                }
                else
                {
                    TeamService ts = new TeamService();
                    var team = ts.GetById(teamId);
                    // An update and rebind happen only when the group actually changes; choosing
                    // the team's current group does nothing.
                    if (team.Group != groupId)
                    {
                        team.Group = groupId;
                        ts.Update(team);

                        // The team may drop out of the filtered list for the current group, so its
                        // old row index is no longer meaningful. The selection is cleared before
                        // rebinding.
                        TeamGrid.SelectedIndex = -1;
                        GroupGridBind();
                        TeamGridBind();
                        PlayerGridBind();
                    }
                }
            }
        }
        /// <summary>
        /// This mirrors Button_AddToGroup: the team id comes from the command argument and the
        /// player from PlayerGrid's selection.
        /// </summary>
        protected void Button_AddToTeam(object sender, CommandEventArgs e)
        {
            int teamId = Int32.Parse(e.CommandArgument.ToString());
            if (PlayerGrid.SelectedIndex == -1)
            {
                Label_PlayerError.Text = "Please select a player first.";
            }
            else
            {
                int playerId = Int32.Parse(PlayerGrid.SelectedValue.ToString());
                if (playerId == 0)
                {
                    Label_PlayerError.Text = "Please select a valid player.";

                }
                else
                {
                    PlayerService ps = new PlayerService();
                    var player = ps.GetById(playerId);
                    if (player.TeamId != teamId)
                    {
                        player.TeamId = teamId;
                        ps.Update(player);

                        // The player may leave the currently filtered team list, so the selection
                        // is cleared before the grids are rebound.
                        PlayerGrid.SelectedIndex = -1;
                        GroupGridBind();
                        TeamGridBind();
                        PlayerGridBind();
                    }
                }
            }
        }
        /// <summary>
        /// Builds the team list shown under the current group selection. For example, if the
        /// selected group row has key 5, only teams whose Group equals 5 are shown. The "All" group
        /// (key 0) and no selection (-1) both show every team.
        /// </summary>
        private void TeamGridBind()
        {
            int groupId = -1;
            if (GroupGrid.SelectedIndex != -1)
            {
                groupId = Convert.ToInt32(GroupGrid.DataKeys[GroupGrid.SelectedRow.RowIndex].Value);
            }
            TeamService ts = new TeamService();
            List<TELSALIA.Cricket.Entities.Team> teamList = ts.GetAll().ToList();

            if (groupId > 0)
            {
                teamList = teamList.Where(team => team.Group.Equals(groupId)).ToList();
            }

            // A synthetic "All" entry with Id 0 is inserted at index 0. Other handlers rely on it
            // when they treat index 0 or id 0 as "no real team".
            TELSALIA.Cricket.Entities.Team allTeams = new TELSALIA.Cricket.Entities.Team { Name = "All", Id = 0 };
            teamList.Insert(0, allTeams);
            TeamGrid.DataSource = from team in teamList
                                  select team;
            TeamGrid.AutoGenerateColumns = false;
            TeamGrid.DataBind();
            Label_TeamError.Text = string.Empty;
            Label_TeamSuccess.Text = string.Empty;

            // Skip(1) drops the synthetic "All" entry, so the repeater lists only real teams.
            Repeater_Team.DataSource = (from Team in teamList select Team).Skip(1);
            Repeater_Team.DataMember = "Name";
            Repeater_Team.DataBind();
        }
        /// <summary>
        /// Unlike the group and team grids, no "All" row is added here. Team key 0 (the "All" row)
        /// or no selection (-1) leave the list unfiltered, so every player is shown.
        /// </summary>
        private void PlayerGridBind()
        {
            int teamId = -1;
            if (TeamGrid.SelectedIndex != -1)
            {
                teamId = Convert.ToInt32(TeamGrid.DataKeys[TeamGrid.SelectedRow.RowIndex].Value);
            }
            PlayerService ps = new PlayerService();
            List<TELSALIA.Cricket.Entities.Player> playerList = ps.GetAllPlayers().ToList();

            if (teamId > 0)
            {
                playerList = playerList.Where(player => player.TeamId.Equals(teamId)).ToList();
            }

            PlayerGrid.DataSource = from player in playerList
                                    select player;
            PlayerGrid.AutoGenerateColumns = false;
            PlayerGrid.DataBind();
            Label_PlayerError.Text = string.Empty;
            Label_PlayerSuccess.Text = string.Empty;
        }
        /// <summary>
        /// Adds the "All" group with Id 0 at index 0. TeamGridBind reads that key as "no filter".
        /// </summary>
        private void GroupGridBind()
        {
            GroupService gs = new GroupService();
            List<TELSALIA.Cricket.Entities.Group> Grouplist = gs.GetAll().ToList();
            Entities.Group allGroups = new TELSALIA.Cricket.Entities.Group { Name = "All", Id = 0 };
            Grouplist.Insert(0, allGroups);
            GroupGrid.DataSource = from Group in Grouplist
                                   select Group;
            GroupGrid.AutoGenerateColumns = false;
            GroupGrid.DataBind();
            Label_GroupError.Text = string.Empty;
            Label_GroupSuccess.Text = string.Empty;
            // Unlike Repeater_Team, this list keeps the "All" entry.
            Repeater_Group.DataSource = from Group in Grouplist select Group;
            Repeater_Group.DataMember = "Name";
            Repeater_Group.DataBind();
        }
    }
}

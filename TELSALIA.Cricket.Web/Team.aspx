<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" Inherits="TELSALIA.Cricket.Web.Team" %>
<!DOCTYPE html>
<html>
<head><title>Teams</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
            <asp:GridView ID="GroupGrid" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" OnSelectedIndexChanged="GroupGrid_SelectedIndexChanged">
                <Columns>
                    <asp:BoundField DataField="Name" HeaderText="Group" />
                </Columns>
            </asp:GridView>
            <asp:Panel ID="Panel_GroupAdmin" runat="server">
                <asp:TextBox ID="TextBox_AddGroup" runat="server" />
                <asp:Button ID="Button_AddGroup" runat="server" Text="Add group" OnClick="Button_AddGroupClick" />
                <asp:Button ID="Button_RenameGroup" runat="server" Text="Rename group" OnClick="Button_RenameGroupClick" />
                <asp:LinkButton ID="Button_DeleteGroup" runat="server" Text="Delete group" OnClick="Button_DeleteGroupClick" />
                <asp:Label ID="Label_GroupError" runat="server" />
                <asp:Label ID="Label_GroupSuccess" runat="server" />
            </asp:Panel>
            <asp:GridView ID="TeamGrid" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" OnSelectedIndexChanged="TeamGrid_SelectedIndexChanged">
                <Columns>
                    <asp:BoundField DataField="Name" HeaderText="Team" />
                </Columns>
            </asp:GridView>
            <asp:Panel ID="Panel_TeamAdmin" runat="server">
                <asp:TextBox ID="TextBox_AddTeam" runat="server" />
                <asp:Button ID="Button_AddTeam" runat="server" Text="Add team" OnClick="Button_AddTeamClick" />
                <asp:Button ID="Button_RenameTeam" runat="server" Text="Rename team" OnClick="Button_RenameTeamClick" />
                <asp:LinkButton ID="Button_DeleteTeam" runat="server" Text="Delete team" OnClick="Button_DeleteTeamClick" />
                Move the team to group:
                <asp:Repeater ID="Repeater_Group" runat="server">
                    <ItemTemplate><asp:Button runat="server" Text='<%# Eval("Name") %>' CommandArgument='<%# Eval("Id") %>' OnCommand="Button_AddToGroup" /></ItemTemplate>
                </asp:Repeater>
                <asp:Label ID="Label_TeamError" runat="server" />
                <asp:Label ID="Label_TeamSuccess" runat="server" />
            </asp:Panel>
            <asp:GridView ID="PlayerGrid" runat="server" AutoGenerateColumns="false" DataKeyNames="Id">
                <Columns>
                    <asp:BoundField DataField="Name" HeaderText="Player" />
                </Columns>
            </asp:GridView>
            <asp:Panel ID="Panel_PlayerAdmin" runat="server">
                <asp:TextBox ID="TextBox_AddPlayer" runat="server" />
                <asp:Button ID="Button_AddPlayer" runat="server" Text="Add player" OnClick="Button_AddPlayerClick" />
                <asp:Button ID="Button_RenamePLayer" runat="server" Text="Rename player" OnClick="Button_RenamePlayerClick" />
                <asp:LinkButton ID="Button_DeletePLayer" runat="server" Text="Delete player" OnClick="Button_DeletePlayerClick" />
                Move the player to team:
                <asp:Repeater ID="Repeater_Team" runat="server">
                    <ItemTemplate><asp:Button runat="server" Text='<%# Eval("Name") %>' CommandArgument='<%# Eval("Id") %>' OnCommand="Button_AddToTeam" /></ItemTemplate>
                </asp:Repeater>
                <asp:Label ID="Label_PlayerError" runat="server" />
                <asp:Label ID="Label_PlayerSuccess" runat="server" />
            </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" Inherits="TELSALIA.Cricket.Web.Match" %>
<!DOCTYPE html>
<html>
<head><title>Match</title></head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="Label_TeamA" runat="server" /></h2>
        <asp:GridView ID="TeamAGrid" runat="server" AutoGenerateColumns="false" DataKeyNames="Id">
            <Columns>
                <asp:BoundField DataField="Name" HeaderText="Player" />
                <asp:BoundField DataField="RunsScored" HeaderText="Runs" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="Label1" runat="server" Text="Extras:" /> <asp:Label ID="Label_TeamAExtras" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="Overs:" /> <asp:Label ID="Label_TeamATotalOvers" runat="server" />
        <asp:Label ID="Label6" runat="server" Text="Wickets:" /> <asp:Label ID="Label_TeamAWickets" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="Total runs:" /> <asp:Label ID="Label_TeamATotalRuns" runat="server" />
        <asp:Panel ID="Panel_TeamAAdmin" runat="server">
            <asp:DropDownList ID="DropDownList_TeamA" runat="server" />
            Runs <asp:TextBox ID="TextBox_TeamARunsScored" runat="server" />
            <asp:Button ID="Button_TeamAAddPlayer" runat="server" Text="Add score" OnClick="Button_AddScoreTeamAClick" />
            <asp:LinkButton ID="Button_TeamADeletePlayer" runat="server" Text="Delete score" OnClick="Button_DeleteScoreTeamAClick" />
            Extras <asp:TextBox ID="TextBox_TeamAExtras" runat="server" />
            Overs <asp:TextBox ID="TextBox_TeamAOversPlayed" runat="server" />
            Wickets <asp:TextBox ID="TextBox_TeamAWickets" runat="server" />
            Total runs <asp:TextBox ID="TextBox_TeamATotalRuns" runat="server" />
            <asp:RadioButton ID="RadioButton_TeamAWinner" runat="server" GroupName="Winner" Text="Winner" />
            <asp:Button ID="Button_TeamAStats" runat="server" Text="Save stats" OnClick="Button_AddUpdateTeamAStatsClick" />
            <asp:Label ID="Label_MatchTeamAError" runat="server" />
        </asp:Panel>
        <h2><asp:Label ID="Label_TeamB" runat="server" /></h2>
        <asp:GridView ID="TeamBGrid" runat="server" AutoGenerateColumns="false" DataKeyNames="Id">
            <Columns>
                <asp:BoundField DataField="Name" HeaderText="Player" />
                <asp:BoundField DataField="RunsScored" HeaderText="Runs" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="Label3" runat="server" Text="Extras:" /> <asp:Label ID="Label_TeamBExtras" runat="server" />
        <asp:Label ID="Label5" runat="server" Text="Overs:" /> <asp:Label ID="Label_TeamBTotalOvers" runat="server" />
        <asp:Label ID="Label7" runat="server" Text="Wickets:" /> <asp:Label ID="Label_TeamBWickets" runat="server" />
        <asp:Label ID="Label8" runat="server" Text="Total runs:" /> <asp:Label ID="Label_TeamBTotalRuns" runat="server" />
        <asp:Panel ID="Panel_TeamBAdmin" runat="server">
            <asp:DropDownList ID="DropDownList_TeamB" runat="server" />
            Runs <asp:TextBox ID="TextBox_TeamBRunsScored" runat="server" />
            <asp:Button ID="Button_TeamBAddPlayer" runat="server" Text="Add score" OnClick="Button_AddScoreTeamBClick" />
            <asp:LinkButton ID="Button_TeamBDeletePlayer" runat="server" Text="Delete score" OnClick="Button_DeleteScoreTeamBClick" />
            Extras <asp:TextBox ID="TextBox_TeamBExtras" runat="server" />
            Overs <asp:TextBox ID="TextBox_TeamBOversPlayed" runat="server" />
            Wickets <asp:TextBox ID="TextBox_TeamBWickets" runat="server" />
            Total runs <asp:TextBox ID="TextBox_TeamBTotalRuns" runat="server" />
            <asp:RadioButton ID="RadioButton_TeamBWinner" runat="server" GroupName="Winner" Text="Winner" />
            <asp:Button ID="Button_TeamBStats" runat="server" Text="Save stats" OnClick="Button_AddUpdateTeamBStatsClick" />
            <asp:Label ID="Label_MatchTeamBError" runat="server" />
        </asp:Panel>
    </form>
</body>
</html>

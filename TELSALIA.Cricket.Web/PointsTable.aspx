<%@ Page Language="C#" AutoEventWireup="true" Inherits="TELSALIA.Cricket.Web.PointsTable" %>
<!DOCTYPE html>
<html>
<head><title>Points table</title></head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="Label_GroupA" runat="server" /></h2>
        <asp:GridView ID="GroupAGrid" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="TeamName" HeaderText="Team" />
                <asp:BoundField DataField="Points" HeaderText="Points" />
                <asp:BoundField DataField="RunRate" HeaderText="Net run rate" />
                <asp:BoundField DataField="Matchplayed" HeaderText="Played" />
                <asp:BoundField DataField="Won" HeaderText="Won" />
                <asp:BoundField DataField="Lost" HeaderText="Lost" />
            </Columns>
        </asp:GridView>
        <h2><asp:Label ID="Label_GroupB" runat="server" /></h2>
        <asp:GridView ID="GroupBGrid" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="TeamName" HeaderText="Team" />
                <asp:BoundField DataField="Points" HeaderText="Points" />
                <asp:BoundField DataField="RunRate" HeaderText="Net run rate" />
                <asp:BoundField DataField="Matchplayed" HeaderText="Played" />
                <asp:BoundField DataField="Won" HeaderText="Won" />
                <asp:BoundField DataField="Lost" HeaderText="Lost" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>

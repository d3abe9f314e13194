<%@ Page Language="C#" AutoEventWireup="true" Inherits="TELSALIA.Cricket.Web.Fixtures" %>
<!DOCTYPE html>
<html>
<head><title>Fixtures</title></head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="MatchGrid" runat="server" AutoGenerateColumns="false" DataKeyNames="Id">
            <Columns>
                <asp:HyperLinkField DataTextField="Name" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="Match.aspx?id={0}" HeaderText="Match" />
                <asp:BoundField DataField="MatchDate" HeaderText="Date" />
                <asp:BoundField DataField="Winner" HeaderText="Winner" />
                <asp:BoundField DataField="WonBy" HeaderText="Won by" />
            </Columns>
        </asp:GridView>
        <asp:Panel ID="Panel_FixtureAdmin" runat="server">
            <asp:DropDownList ID="DropDownList_TeamA" runat="server" />
            <asp:DropDownList ID="DropDownList_TeamB" runat="server" />
            Date (dd-MM-yyyy HH:mm) <asp:TextBox ID="txtDate" runat="server" />
            <asp:Button ID="Button_AddFixture" runat="server" Text="Add fixture" OnClick="ButtonAddFixture_Click" />
            <asp:LinkButton ID="Button_DeleteFixture" runat="server" Text="Delete fixture" OnClick="Button_DeleteFixtureClick" />
            <asp:Label ID="Label_FixtureError" runat="server" />
            <asp:Label ID="Label_FixtureSuccess" runat="server" />
        </asp:Panel>
    </form>
</body>
</html>

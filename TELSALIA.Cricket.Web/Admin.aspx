<%@ Page Language="C#" AutoEventWireup="true" Inherits="TELSALIA.Cricket.Web.Admin" %>
<!DOCTYPE html>
<html>
<head><title>Admin</title></head>
<body>
    <form id="form1" runat="server">
        User <asp:TextBox ID="TextBox_user" runat="server" />
        Password <asp:TextBox ID="TextBox_pass" runat="server" TextMode="Password" />
        <asp:Button ID="Button_SignIn" runat="server" Text="Sign in" OnClick="Button_SignIn_Click" />
        <asp:Label ID="Label1" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="TELSALIA.Cricket.Web.WebForm1" %>
<!DOCTYPE html>
<html>
<head><title>TELSALIA Cricket</title></head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>

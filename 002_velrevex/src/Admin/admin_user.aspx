<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.admin_user" %>
<html>
<head><title>后台管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="Label1" runat="server">欢迎您：</asp:Label><asp:Label id="Label2" runat="server"></asp:Label>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.admin_log" %>
<html>
<head><title>登录日志</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>登录日志</h3>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="True"></asp:DataGrid>
</form>
</body>
</html>

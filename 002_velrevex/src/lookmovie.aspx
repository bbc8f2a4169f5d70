<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.lookmovie" %>
<html>
<head><title>在线观看</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td align="center">正在观看：<asp:Label id="Label2" runat="server"></asp:Label></td></tr>
	<tr><td align="center"><asp:Label id="Label1" runat="server"></asp:Label></td></tr>
</table>
</form>
</body>
</html>

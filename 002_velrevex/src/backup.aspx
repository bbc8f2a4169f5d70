<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.backup" %>
<html>
<head><title>数据库备份</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
	<tr><td>数据库名：</td><td><asp:TextBox id="txtName" runat="server"></asp:TextBox></td></tr>
	<tr><td>路　径：</td><td><asp:TextBox id="txtPath" runat="server"></asp:TextBox></td></tr>
	<tr><td colspan="2"><asp:Button id="btnBackup" runat="server" Text="备份"></asp:Button>
		<asp:Button id="Button1" runat="server" Text="还原"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

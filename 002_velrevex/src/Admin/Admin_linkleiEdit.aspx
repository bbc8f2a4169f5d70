<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_linkleiEdit" %>
<html>
<head><title>修改链接分类</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2">修改链接分类</td></tr>
	<tr><td>分类名称：</td><td><asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入分类名称"></asp:RequiredFieldValidator></td></tr>
	<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

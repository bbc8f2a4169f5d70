<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_Login" %>
<html>
<head><title>后台管理登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2">后台管理登录</td></tr>
	<tr><td>用户名：</td><td><asp:TextBox id="Textbox1" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Textbox1" ErrorMessage="请输入用户名"></asp:RequiredFieldValidator></td></tr>
	<tr><td>密　码：</td><td><asp:TextBox id="password" runat="server" TextMode="Password"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="password" ErrorMessage="请输入密码"></asp:RequiredFieldValidator></td></tr>
	<tr><td colspan="2"><asp:ImageButton id="Submit" runat="server" AlternateText="登录"></asp:ImageButton>
		<asp:ImageButton id="ImageButton1" runat="server" AlternateText="重填" CausesValidation="False"></asp:ImageButton></td></tr>
</table>
</form>
</body>
</html>

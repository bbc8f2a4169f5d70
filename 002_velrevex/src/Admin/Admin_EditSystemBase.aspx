<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_EditSystemBase" %>
<html>
<head><title>修改网站信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2">修改网站信息</td></tr>
	<tr><td>网站名称：</td><td><asp:TextBox id="WebName" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="WebName" ErrorMessage="请输入网站名称"></asp:RequiredFieldValidator></td></tr>
	<tr><td>网站地址：</td><td><asp:TextBox id="WebUrl" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="WebUrl" ErrorMessage="请输入网站地址"></asp:RequiredFieldValidator></td></tr>
	<tr><td>网站LOGO：</td><td><asp:TextBox id="WebLogo" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="WebLogo" ErrorMessage="请输入网站LOGO"></asp:RequiredFieldValidator></td></tr>
	<tr><td>电子邮件：</td><td><asp:TextBox id="WebEmail" runat="server"></asp:TextBox></td></tr>
	<tr><td>公司地址：</td><td><asp:TextBox id="CAddress" runat="server"></asp:TextBox></td></tr>
	<tr><td>联系电话：</td><td><asp:TextBox id="CTel" runat="server"></asp:TextBox></td></tr>
	<tr><td>QQ：</td><td><asp:TextBox id="CQQ" runat="server"></asp:TextBox></td></tr>
	<tr><td>版权信息：</td><td><asp:TextBox id="Webcopyright" runat="server"></asp:TextBox></td></tr>
	<tr><td colspan="2"><asp:Button id="Submit" runat="server" Text="修改"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

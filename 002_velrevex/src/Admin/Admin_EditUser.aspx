<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_EditUser" %>
<html>
<head><title>修改管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2">修改管理员</td></tr>
	<tr><td>用户名：</td><td><asp:TextBox id="AdminName" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="AdminName" ErrorMessage="请输入用户名"></asp:RequiredFieldValidator></td></tr>
	<tr><td>密码：</td><td><asp:TextBox id="UPassword" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="UPassword" ErrorMessage="请输入密码"></asp:RequiredFieldValidator></td></tr>
	<tr><td>真实姓名：</td><td><asp:Label id="UserName" runat="server"></asp:Label></td></tr>
	<tr><td>级别：</td><td><asp:Label id="Purview" runat="server"></asp:Label></td></tr>
	<tr><td>性别：</td><td><asp:Label id="Sex" runat="server"></asp:Label></td></tr>
	<tr><td>QQ：</td><td><asp:TextBox id="QQ" runat="server"></asp:TextBox></td></tr>
	<tr><td>MSN：</td><td><asp:TextBox id="MSN" runat="server"></asp:TextBox></td></tr>
	<tr><td>电话：</td><td><asp:TextBox id="Tel" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="Tel" ErrorMessage="请输入电话"></asp:RequiredFieldValidator></td></tr>
	<tr><td>地址：</td><td><asp:TextBox id="Address" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="Address" ErrorMessage="请输入地址"></asp:RequiredFieldValidator></td></tr>
	<tr><td colspan="2"><asp:Button id="Submit" runat="server" Text="修改"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

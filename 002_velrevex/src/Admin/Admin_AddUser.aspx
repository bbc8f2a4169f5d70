<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_AddUser" %>
<html>
<head><title>添加管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2">添加管理员</td></tr>
	<tr><td>用户名：</td><td><asp:TextBox id="AdminName" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="AdminName" ErrorMessage="请输入用户名"></asp:RequiredFieldValidator></td></tr>
	<tr><td>密码：</td><td><asp:TextBox id="UPassword" runat="server" TextMode="Password"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="UPassword" ErrorMessage="请输入密码"></asp:RequiredFieldValidator></td></tr>
	<tr><td>真实姓名：</td><td><asp:TextBox id="UserName" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="UserName" ErrorMessage="请输入真实姓名"></asp:RequiredFieldValidator></td></tr>
	<tr><td>级别：</td><td><asp:DropDownList id="Purview" runat="server"><asp:ListItem Value="1">系统管理员</asp:ListItem><asp:ListItem Value="2">普通管理员</asp:ListItem><asp:ListItem Value="3">文字编辑员</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>性别：</td><td><asp:RadioButtonList id="Sex" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>QQ：</td><td><asp:TextBox id="QQ" runat="server"></asp:TextBox></td></tr>
	<tr><td>MSN：</td><td><asp:TextBox id="MSN" runat="server"></asp:TextBox></td></tr>
	<tr><td>电话：</td><td><asp:TextBox id="Tel" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="Tel" ErrorMessage="请输入电话"></asp:RequiredFieldValidator></td></tr>
	<tr><td>地址：</td><td><asp:TextBox id="Address" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="Address" ErrorMessage="请输入地址"></asp:RequiredFieldValidator></td></tr>
	<tr><td colspan="2"><asp:Button id="Submit" runat="server" Text="添加"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

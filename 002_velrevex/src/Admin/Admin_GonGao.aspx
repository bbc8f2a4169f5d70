<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_GonGao" ValidateRequest="false" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="velrevex" %>
<html>
<head><title>添加公告</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2"><asp:Label id="Label1" runat="server">添加公告</asp:Label></td></tr>
	<tr><td>标题：</td><td><asp:TextBox id="Title" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="请输入标题"></asp:RequiredFieldValidator></td></tr>
	<tr><td>作者：</td><td><asp:TextBox id="zuozhe" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="zuozhe" ErrorMessage="请输入作者"></asp:RequiredFieldValidator></td></tr>
	<tr><td>内容：</td><td><CE:Editor id="Editor1" runat="server"></CE:Editor></td></tr>
	<tr><td colspan="2"><asp:Button id="Submit" runat="server" Text="添加"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

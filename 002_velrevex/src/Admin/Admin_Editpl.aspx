<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_Editpl" ValidateRequest="false" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="velrevex" %>
<html>
<head><title>修改评论</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2"><asp:Label id="Label1" runat="server">修改评论</asp:Label></td></tr>
	<tr><td>姓名：</td><td><asp:TextBox id="Title" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="请输入姓名"></asp:RequiredFieldValidator></td></tr>
	<tr><td>时间：</td><td><asp:TextBox id="zuozhe" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="zuozhe" ErrorMessage="请输入时间"></asp:RequiredFieldValidator></td></tr>
	<tr><td>内容：</td><td><CE:Editor id="Editor1" runat="server"></CE:Editor></td></tr>
	<tr><td colspan="2"><asp:Button id="Submit" runat="server" Text="修改"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_EditGonGao" ValidateRequest="false" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="velrevex" %>
<html>
<head><title>修改公告</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2"><asp:Label id="Label1" runat="server">修改公告</asp:Label></td></tr>
	<tr><td>标题：</td><td><asp:TextBox id="Title" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="请输入标题"></asp:RequiredFieldValidator></td></tr>
	<tr><td>作者：</td><td><asp:TextBox id="zuozhe" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="zuozhe" ErrorMessage="请输入作者"></asp:RequiredFieldValidator></td></tr>
	<tr><td>时间：</td><td><asp:TextBox id="Addtime" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Addtime" ErrorMessage="请输入时间"></asp:RequiredFieldValidator>
		<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="Addtime" Operator="DataTypeCheck" Type="Date" ErrorMessage="时间格式不正确"></asp:CompareValidator></td></tr>
	<tr><td>内容：</td><td><CE:Editor id="Editor1" runat="server"></CE:Editor></td></tr>
	<tr><td colspan="2"><asp:Button id="Submit" runat="server" Text="修改"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

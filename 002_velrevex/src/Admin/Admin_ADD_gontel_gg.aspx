<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_Addgs" ValidateRequest="false" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="velrevex" %>
<html>
<head><title>公司信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2">公司信息</td></tr>
	<tr><td>网站名称：</td><td><asp:TextBox id="txtwebname" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtwebname" ErrorMessage="请输入网站名称"></asp:RequiredFieldValidator></td></tr>
	<tr><td>网站地址：</td><td><asp:TextBox id="txtweburl" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtweburl" ErrorMessage="请输入网站地址"></asp:RequiredFieldValidator></td></tr>
	<tr><td>网站LOGO：</td><td><asp:TextBox id="txtweblogo" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtweblogo" ErrorMessage="请输入网站LOGO"></asp:RequiredFieldValidator></td></tr>
	<tr><td>电子邮件：</td><td><asp:TextBox id="txtmail" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtmail" ErrorMessage="请输入电子邮件"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确"></asp:RegularExpressionValidator></td></tr>
	<tr><td>公司地址：</td><td><asp:TextBox id="txtadress" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtadress" ErrorMessage="请输入公司地址"></asp:RequiredFieldValidator></td></tr>
	<tr><td>联系电话：</td><td><asp:TextBox id="txttel" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="txttel" ErrorMessage="请输入联系电话"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txttel" ValidationExpression="[\d-]+" ErrorMessage="电话号码格式不正确"></asp:RegularExpressionValidator></td></tr>
	<tr><td>QQ：</td><td><asp:TextBox id="txtqq" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="txtqq" ErrorMessage="请输入QQ"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator4" runat="server" ControlToValidate="txtqq" ValidationExpression="\d+" ErrorMessage="QQ号码格式不正确"></asp:RegularExpressionValidator></td></tr>
	<tr><td>版权信息：</td><td><asp:TextBox id="txtcopyright" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="txtcopyright" ErrorMessage="请输入版权信息"></asp:RequiredFieldValidator></td></tr>
	<tr><td>公司简介：</td><td><CE:Editor id="Editor1" runat="server"></CE:Editor></td></tr>
	<tr><td colspan="2"><asp:Button id="Submit" runat="server" Text="更新"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.guestbook_main" ValidateRequest="false" %>
<html>
<head><title>回复留言</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
	<tr><td>姓　名：</td><td><asp:Label id="name" runat="server"></asp:Label></td></tr>
	<tr><td>内　容：</td><td><asp:Label id="content" runat="server"></asp:Label></td></tr>
	<tr><td>回复时间：</td><td><asp:TextBox id="replytime" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="replytime" ErrorMessage="请输入回复时间"></asp:RequiredFieldValidator></td></tr>
	<tr><td>回复内容：</td><td><asp:TextBox id="replycontent" runat="server" TextMode="MultiLine" Rows="8" Columns="50"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="replycontent" ErrorMessage="请输入回复内容"></asp:RequiredFieldValidator></td></tr>
	<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="回复"></asp:Button>
		<asp:Button id="Button2" runat="server" Text="重置" CausesValidation="False"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

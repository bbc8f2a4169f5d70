<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.voteedit" ValidateRequest="false" %>
<html>
<head><title>编辑调查</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
	<tr><td><asp:Label id="Label1" runat="server">调查标题：</asp:Label></td>
		<td><asp:TextBox id="txttitle" runat="server" Columns="40"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txttitle" ErrorMessage="请输入调查标题"></asp:RequiredFieldValidator></td></tr>
	<tr><td><asp:Label id="Label2" runat="server">调查选项：<br>(每行一项)</asp:Label></td>
		<td><asp:TextBox id="txtvote" runat="server" TextMode="MultiLine" Rows="8" Columns="40"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtvote" ErrorMessage="请输入调查选项"></asp:RequiredFieldValidator></td></tr>
	<tr><td><asp:Label id="Label3" runat="server">是否推荐：</asp:Label></td>
		<td><asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
			<asp:ListItem Value="1">是</asp:ListItem>
			<asp:ListItem Value="0">否</asp:ListItem>
		</asp:RadioButtonList></td></tr>
	<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="保存"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_AddClass" %>
<html>
<head><title>添加栏目</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
	<tr><td colspan="2"><b>添加栏目</b></td></tr>
	<tr><td>所属频道：</td><td><asp:DropDownList id="ChannelID" runat="server" AutoPostBack="True" AppendDataBoundItems="True"><asp:ListItem Value="0">请选择频道</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>打开方式：</td><td><asp:Label id="OpenType" runat="server"></asp:Label></td></tr>
	<tr><td>频道类型：</td><td><asp:Label id="ModuleType" runat="server"></asp:Label></td></tr>
	<tr><td>父栏目：</td><td><asp:DropDownList id="ParentID" runat="server"></asp:DropDownList></td></tr>
	<tr><td>栏目名称：</td><td><asp:TextBox id="ClassName" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ClassName" ErrorMessage="请输入栏目名称"></asp:RequiredFieldValidator></td></tr>
	<tr><td>栏目说明：</td><td><asp:TextBox id="ReadMe" runat="server" TextMode="MultiLine"></asp:TextBox></td></tr>
	<tr><td colspan="2"><asp:Button id="Submit" runat="server" Text="添加栏目"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

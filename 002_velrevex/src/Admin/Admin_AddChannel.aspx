<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_AddChannel" %>
<html>
<head><title>添加频道</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
	<tr><td colspan="2"><b>添加频道</b></td></tr>
	<tr><td>频道名称：</td><td><asp:TextBox id="ChannelName" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ChannelName" ErrorMessage="请输入频道名称"></asp:RequiredFieldValidator></td></tr>
	<tr><td>频道说明：</td><td><asp:TextBox id="ReadMe" runat="server" TextMode="MultiLine"></asp:TextBox></td></tr>
	<tr><td>打开方式：</td><td><asp:DropDownList id="OpenType" runat="server">
		<asp:ListItem Value="0">原窗口打开</asp:ListItem>
		<asp:ListItem Value="1">新窗口打开</asp:ListItem>
	</asp:DropDownList></td></tr>
	<tr><td>频道类型：</td><td><asp:DropDownList id="ModuleType" runat="server">
		<asp:ListItem Value="1">信息</asp:ListItem>
		<asp:ListItem Value="2">下载</asp:ListItem>
		<asp:ListItem Value="3">产品</asp:ListItem>
	</asp:DropDownList></td></tr>
	<tr><td>图片新闻频道：</td><td><asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="1">是</asp:ListItem>
		<asp:ListItem Value="0" Selected="True">否</asp:ListItem>
	</asp:RadioButtonList></td></tr>
	<tr><td>软件频道：</td><td><asp:RadioButtonList id="RadioButtonList2" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="1">是</asp:ListItem>
		<asp:ListItem Value="0" Selected="True">否</asp:ListItem>
	</asp:RadioButtonList></td></tr>
	<tr><td>图片频道：</td><td><asp:RadioButtonList id="RadioButtonList3" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="1">是</asp:ListItem>
		<asp:ListItem Value="0" Selected="True">否</asp:ListItem>
	</asp:RadioButtonList></td></tr>
	<tr><td>影片频道：</td><td><asp:RadioButtonList id="RadioButtonList4" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="1">是</asp:ListItem>
		<asp:ListItem Value="0" Selected="True">否</asp:ListItem>
	</asp:RadioButtonList></td></tr>
	<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="添加频道"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

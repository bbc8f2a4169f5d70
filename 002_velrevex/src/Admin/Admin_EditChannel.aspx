<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_EditChannel" %>
<html>
<head><title>修改频道</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
	<tr><td colspan="2"><b>修改频道</b></td></tr>
	<tr><td>频道名称：</td><td><asp:TextBox id="ChannelName" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ChannelName" ErrorMessage="请输入频道名称"></asp:RequiredFieldValidator></td></tr>
	<tr><td>频道说明：</td><td><asp:TextBox id="ReadMe" runat="server" TextMode="MultiLine"></asp:TextBox></td></tr>
	<tr><td>打开方式：</td><td><asp:Label id="OpenType" runat="server"></asp:Label></td></tr>
	<tr><td>频道类型：</td><td><asp:Label id="ModuleType" runat="server"></asp:Label></td></tr>
	<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改频道"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

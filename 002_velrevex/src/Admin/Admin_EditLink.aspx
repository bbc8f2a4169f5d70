<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_EditLink" %>
<html>
<head><title>修改友情链接</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center">
	<tr><td colspan="2">修改友情链接</td></tr>
	<tr><td>分类：</td><td><asp:DropDownList id="ChannelID" runat="server"></asp:DropDownList></td></tr>
	<tr><td>网站名称：</td><td><asp:TextBox id="sitename" runat="server"></asp:TextBox></td></tr>
	<tr><td>网站地址：</td><td><asp:TextBox id="dizhi" runat="server"></asp:TextBox></td></tr>
	<tr><td>LOGO地址：</td><td><asp:TextBox id="logo" runat="server"></asp:TextBox></td></tr>
	<tr><td>网站简介：</td><td><asp:TextBox id="jianjie" runat="server" TextMode="MultiLine"></asp:TextBox></td></tr>
	<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

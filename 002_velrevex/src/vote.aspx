<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.vote" %>
<html>
<head><title>网上调查</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
	<tr><td><asp:Label id="lbltitle" runat="server"></asp:Label></td></tr>
	<tr><td><asp:PlaceHolder id="PlaceHolder1" runat="server"></asp:PlaceHolder></td></tr>
	<tr><td><asp:Button id="Button1" runat="server" Text="投票"></asp:Button>
		<asp:Button id="Button2" runat="server" Text="查看"></asp:Button></td></tr>
	<tr><td>共有<asp:Label id="label1" runat="server"></asp:Label>人投票</td></tr>
</table>
<asp:PlaceHolder id="PlaceHolder2" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>

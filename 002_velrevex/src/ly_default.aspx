<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.ly_default" %>
<%@ Register TagPrefix="uc1" TagName="vote1" Src="vote1.ascx" %>
<html>
<head><title>留言本</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
	<tr><td><a href="guestbook.aspx">签写留言</a></td>
		<td><uc1:vote1 id="Vote1" runat="server"></uc1:vote1></td></tr>
</table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.gg" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title><%=ATitle%></title>
</head>
<body>
	<h2><asp:Label id="Label1" runat="server"></asp:Label></h2>
	<asp:Label id="Label2" runat="server"></asp:Label>
	<p>发布人：<asp:Label id="Label3" runat="server"></asp:Label> 发布时间：<asp:Label id="Label4" runat="server"></asp:Label></p>
</body>
</html>

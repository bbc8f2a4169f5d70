<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.NewsView" %>
<%@ Register TagPrefix="uc1" TagName="header" Src="header.ascx" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title><%=ATitle%></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:header id="Header1" runat="server"></uc1:header>
	<h2><asp:Label id="Label2" runat="server"></asp:Label></h2>
	<div>
		来源：<asp:Label id="Label3" runat="server"></asp:Label>
		作者：<asp:Label id="Label4" runat="server"></asp:Label>
		录入：<asp:Label id="Label5" runat="server"></asp:Label>
		更新时间：<asp:Label id="Label6" runat="server"></asp:Label>
		点击：<asp:Label id="Label8" runat="server"></asp:Label>
	</div>
	<hr>
	<asp:Label id="Label7" runat="server"></asp:Label>
	<hr>
	<asp:Label id="lblremary" runat="server"></asp:Label>
	<div align="center">
		<%=Webcopyright%><br>
		地址：<%=CAddress%> 电话：<%=CTel%> QQ：<%=CQQ%> 信箱：<a href="mailto:<%=WebEmail%>"><%=WebEmail%></a><br>
		<a href="<%=WebUrl%>"><%=WebName%></a>
	</div>
</form>
</body>
</html>

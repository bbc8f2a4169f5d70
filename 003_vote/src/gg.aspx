<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.gg" %>
<html>
<head><title><%= ATitle %></title></head>
<body>
<h3><asp:Label id="Label1" runat="server" /></h3>
<asp:Label id="Label2" runat="server" />
<p>作者：<asp:Label id="Label3" runat="server" /> 时间：<asp:Label id="Label4" runat="server" /></p>
</body>
</html>

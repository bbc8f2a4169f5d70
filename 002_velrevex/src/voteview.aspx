<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.voteview" %>
<%@ Register TagPrefix="dcwc" Namespace="Dundas.Charting.WebControl" Assembly="velrevex" %>
<html>
<head><title>调查结果</title></head>
<body>
<form id="Form1" method="post" runat="server">
<dcwc:Chart id="Chart1" runat="server"></dcwc:Chart>
<br>
<asp:Button id="btnstart" runat="server" Text="返回"></asp:Button>
<asp:Button id="btnclose" runat="server" Text="关闭"></asp:Button>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="Dundas.Charting.WebControl.Samples.ImageMapPieToolTip" %>
<%@ Register TagPrefix="dcwc" Namespace="Dundas.Charting.WebControl" Assembly="vote" %>
<html>
<head><title>投票结果</title></head>
<body>
<dcwc:Chart id="Chart1" runat="server" />
</body>
</html>

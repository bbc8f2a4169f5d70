<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.index" %>
<%@ Register TagPrefix="uc" TagName="GonGao" Src="GonGao.ascx" %>
<html>
<head><title>投票</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="lbltitle" runat="server" /></h3>
<asp:PlaceHolder id="PlaceHolder1" runat="server" />
<p>总票数：<asp:Label id="label1" runat="server" /></p>
<asp:Button id="Button1" runat="server" Text="投票" />
<asp:Button id="Button2" runat="server" Text="查看结果" />
</form>
<h3>公告</h3>
<uc:GonGao id="GonGao1" runat="server" />
</body>
</html>

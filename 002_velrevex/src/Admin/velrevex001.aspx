<%@ Page Language="C#" AutoEventWireup="false" ValidateRequest="false" Inherits="velrevex.Admin.velrevex001" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="velrevex" %>
<html>
<head><title>首页模板</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>编辑首页模板 (default.aspx)</h3>
<asp:Button id="Button1" runat="server" Text="获取模板"></asp:Button>
<asp:Button id="Button2" runat="server" Text="保存模板"></asp:Button><br>
<CE:Editor id="Editor1" runat="server" Width="100%" Height="500"></CE:Editor>
</form>
</body>
</html>

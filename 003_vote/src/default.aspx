<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote._default" %>
<%@ Register TagPrefix="uc" TagName="GonGao" Src="GonGao.ascx" %>
<html>
<head><title>投票系统</title></head>
<body>
<p><a href="index.aspx">参加投票</a> | <a href="login.aspx">管理登录</a></p>
<h3>公告</h3>
<uc:GonGao id="GonGao1" runat="server" />
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.login" %>
<%@ Register TagPrefix="uc" TagName="login" Src="admin/login.ascx" %>
<html>
<head><title>管理登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:login id="Login1" runat="server" />
</form>
</body>
</html>

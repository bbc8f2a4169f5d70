<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_header" %>
<html>
<head><title>后台管理</title></head>
<body>
<b>velrevex 网站后台管理系统</b>
<a href="../default.aspx" target="_blank">网站首页</a>
<a href="Admin_logout.aspx" target="_top">退出登录</a>
</body>
</html>

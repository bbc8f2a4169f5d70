<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.login" %>
<html>
<head><title>登录</title></head>
<body>
<p>请先登录：<a href="Admin/Admin_Login.aspx">管理员登录</a></p>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.login" %>
<html>
<head><title>登录</title></head>
<body>
</body>
</html>

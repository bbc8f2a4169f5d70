<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_bottom" %>
<html>
<head><title>后台管理</title></head>
<body>
<center>Copyright velrevex 版权所有</center>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_EditC" %>
<html>
<head><title>后台管理</title></head>
<body>
<h3>欢迎使用后台管理系统</h3>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.admin.admin" %>
<html>
<head><title>后台管理</title></head>
<body>
<h3>后台管理</h3>
<ul>
<li><a href="../savevote.aspx">添加投票</a></li>
<li><a href="../votelist.aspx">投票管理</a></li>
<li><a href="Admin_AddGonGao.aspx">添加公告</a></li>
<li><a href="Admin_ListGonGao.aspx">公告管理</a></li>
<li><a href="UserReg.aspx">添加管理员</a></li>
</ul>
</body>
</html>

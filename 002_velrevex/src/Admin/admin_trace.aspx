<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.admin_trace" %>
<html>
<head><title>系统跟踪</title></head>
<body>
<h3>系统跟踪</h3>
</body>
</html>

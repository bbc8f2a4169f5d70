<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.GonGao" %>
<b>网站公告</b><br>
<%=GonGaoA()%>

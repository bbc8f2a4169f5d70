<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.hotnews" %>
<b>热门文章</b><br>
<%=Gethot()%>

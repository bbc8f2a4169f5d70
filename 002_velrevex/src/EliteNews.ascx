<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.EliteNews" %>
<b>推荐文章</b><br>
<%=GetElite()%>

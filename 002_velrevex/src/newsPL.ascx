<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.newsPL" %>
<b>最新评论</b><br>
<%=GetPL()%>

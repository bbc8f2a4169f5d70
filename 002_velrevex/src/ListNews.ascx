<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.ListNews" %>
<b><a href="ListChannel.aspx?id=29">新闻中心</a></b><br>
<%=GetNewsList()%>

<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.updatenews" %>
<b>最新更新</b><br>
<%=Getupdatenews()%>

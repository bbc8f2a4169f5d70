<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.ListPHP" %>
<b><a href="ListChannel.aspx?id=30">PHP技术</a></b><br>
<%=GetPList()%>

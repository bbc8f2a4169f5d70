<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.ListProcedu" %>
<b><a href="ListChannel.aspx?id=13">程序设计</a></b><br>
<%=GetPList()%>

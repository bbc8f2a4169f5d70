<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.headerChannel" %>
<div><%=Naviget001()%><%=Naviget()%></div>

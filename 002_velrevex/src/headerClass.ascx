<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.headerClass" %>
<div><%=Naviget001()%><%=Naviget()%></div>

<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.link" %>
<%=Gethot()%>

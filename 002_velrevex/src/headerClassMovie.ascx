<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.headerClassMovie" %>
<a class=Na href="default.aspx">网站首页</a><%= Naviget001() %><%= Naviget() %>

<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.headerChanelphoto" %>
<a class=Na href="default.aspx">网站首页</a><%= Naviget001() %><%= Naviget() %>

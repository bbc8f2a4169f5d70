<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.Headermovieview" %>
<a class=Na href="default.aspx">网站首页</a><%= Naviget() %>

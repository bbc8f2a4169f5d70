<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.CopyRight" %>
<hr>
<div align="center">
	<%=Webcopyright%><br>
	地址：<%=CAddress%> 电话：<%=CTel%> QQ：<%=CQQ%> 信箱：<a href="mailto:<%=WebEmail%>"><%=WebEmail%></a><br>
	<a href="<%=WebUrl%>"><%=WebName%></a>
</div>

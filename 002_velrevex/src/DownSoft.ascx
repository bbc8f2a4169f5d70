<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.DownSoft" %>
<b><a href="ListChannel.aspx?id=14">下载资讯</a></b>
<table>
	<tr>
		<td valign="top"><%=GetDList()%></td>
		<td valign="top"><%=GetDListTime()%></td>
	</tr>
</table>

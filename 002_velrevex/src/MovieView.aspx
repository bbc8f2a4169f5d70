<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.MovieView" %>
<%@ Register TagPrefix="uc1" TagName="Headermovieview" Src="Headermovieview.ascx" %>
<html>
<head><title><%= ATitle %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="760" align="center">
	<tr><td colspan="2"><uc1:Headermovieview id="Headermovieview1" runat="server"></uc1:Headermovieview></td></tr>
	<tr><td colspan="2" align="center"><b><asp:Label id="Soft_Name" runat="server"></asp:Label></b></td></tr>
	<tr>
		<td rowspan="9" width="160"><asp:Image id="Image2" runat="server" Width="150" Height="200"></asp:Image></td>
		<td>影片名称：<asp:Label id="Movie_Name" runat="server"></asp:Label></td>
	</tr>
	<tr><td>主　　演：<asp:Label id="Movie_zujiao" runat="server"></asp:Label></td></tr>
	<tr><td>导　　演：<asp:Label id="Movie_daoyan" runat="server"></asp:Label></td></tr>
	<tr><td>影片语言：<asp:Label id="Movie_language" runat="server"></asp:Label></td></tr>
	<tr><td>影片地区：<asp:Label id="Movie_Address" runat="server"></asp:Label></td></tr>
	<tr><td>更新时间：<asp:Label id="UpdateTime" runat="server"></asp:Label></td></tr>
	<tr><td>在线观看：<asp:Label id="Movie_one" runat="server"></asp:Label> <asp:Label id="Movie_two" runat="server"></asp:Label></td></tr>
	<tr><td>下载地址：<asp:Label id="Movie_download" runat="server"></asp:Label> <asp:Label id="Movie_downloadone" runat="server"></asp:Label></td></tr>
	<tr><td>&nbsp;</td></tr>
	<tr><td colspan="2">影片简介：<br><asp:Label id="Movie_Content" runat="server"></asp:Label></td></tr>
</table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.SoftView" %>
<%@ Register TagPrefix="uc1" TagName="headersoftview" Src="headersoftview.ascx" %>
<html>
<head><title><%= ATitle %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="760" align="center">
	<tr><td colspan="2"><uc1:headersoftview id="headersoftview1" runat="server"></uc1:headersoftview></td></tr>
	<tr><td colspan="2" align="center"><b><asp:Label id="Soft_Name" runat="server"></asp:Label></b></td></tr>
	<tr>
		<td>软件大小：<asp:Label id="Soft_daxiao" runat="server"></asp:Label></td>
		<td rowspan="8" width="260"><asp:Image id="Image2" runat="server" Width="250"></asp:Image></td>
	</tr>
	<tr><td>推荐等级：<asp:Image id="Image1" runat="server"></asp:Image></td></tr>
	<tr><td>软件作者：<asp:Label id="Soft_admin" runat="server"></asp:Label></td></tr>
	<tr><td>软件语言：<asp:Label id="Soft_language" runat="server"></asp:Label></td></tr>
	<tr><td>运行环境：<asp:Label id="Soft_huanjin" runat="server"></asp:Label></td></tr>
	<tr><td>开 发 商：<asp:Label id="Soft_WebSiteName" runat="server"></asp:Label> <asp:Label id="Soft_Mail" runat="server"></asp:Label></td></tr>
	<tr><td>相关链接：<asp:Label id="Soft_WWW" runat="server"></asp:Label> <asp:Label id="Soft_WWWtest" runat="server"></asp:Label></td></tr>
	<tr><td>下载地址：<asp:Label id="Soft_uploadsoft001" runat="server"></asp:Label> <asp:Label id="Soft_uploadsoft002" runat="server"></asp:Label></td></tr>
	<tr><td colspan="2">更新时间：<asp:Label id="UpdateTime" runat="server"></asp:Label></td></tr>
	<tr><td colspan="2">解压密码：<asp:Label id="Soft_pass" runat="server"></asp:Label></td></tr>
	<tr><td colspan="2">软件级别：<asp:Label id="Soft_jibie" runat="server"></asp:Label></td></tr>
	<tr><td colspan="2">下载次数：<asp:Label id="hits" runat="server"></asp:Label></td></tr>
	<tr><td colspan="2">软件简介：<br><asp:Label id="Soft_jianjie" runat="server"></asp:Label></td></tr>
</table>
</form>
</body>
</html>

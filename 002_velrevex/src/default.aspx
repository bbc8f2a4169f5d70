<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex._default" %>
<%@ Register TagPrefix="uc1" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="gundongGG" Src="gundongGG.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GonGao" Src="GonGao.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SY_Update" Src="SY_Update.ascx" %>
<%@ Register TagPrefix="uc1" TagName="EliteNews" Src="EliteNews.ascx" %>
<%@ Register TagPrefix="uc1" TagName="hotnews" Src="hotnews.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SY_DataListPic" Src="SY_DataListPic.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ListNews" Src="ListNews.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ListPHP" Src="ListPHP.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ListProcedu" Src="ListProcedu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="DownSoft" Src="DownSoft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="newsPL" Src="newsPL.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FriendLink" Src="FriendLink.ascx" %>
<%@ Register TagPrefix="uc1" TagName="link" Src="link.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CopyRight" Src="CopyRight.ascx" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title><%=APageTitle%></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:header id="Header1" runat="server"></uc1:header>
	<uc1:gundongGG id="GundongGG1" runat="server"></uc1:gundongGG>
	<table width="100%">
		<tr>
			<td valign="top" width="25%">
				<uc1:GonGao id="GonGao1" runat="server"></uc1:GonGao>
				<hr>
				<b>网站调查</b><br>
				<asp:Label id="lbltitle" runat="server"></asp:Label>
				<asp:PlaceHolder id="PlaceHolder1" runat="server"></asp:PlaceHolder>
				共有 <asp:Label id="label1" runat="server"></asp:Label> 人投票<br>
				<asp:Button id="Button1" runat="server" Text="投票"></asp:Button>
				<asp:Button id="Button2" runat="server" Text="查看"></asp:Button>
			</td>
			<td valign="top" width="50%"><uc1:SY_Update id="SY_Update1" runat="server"></uc1:SY_Update></td>
			<td valign="top" width="25%">
				<uc1:EliteNews id="EliteNews1" runat="server"></uc1:EliteNews>
				<uc1:hotnews id="Hotnews1" runat="server"></uc1:hotnews>
			</td>
		</tr>
		<tr>
			<td colspan="3"><uc1:SY_DataListPic id="SY_DataListPic1" runat="server"></uc1:SY_DataListPic></td>
		</tr>
		<tr>
			<td valign="top"><uc1:ListNews id="ListNews1" runat="server"></uc1:ListNews></td>
			<td valign="top"><uc1:ListPHP id="ListPHP1" runat="server"></uc1:ListPHP></td>
			<td valign="top"><uc1:ListProcedu id="ListProcedu1" runat="server"></uc1:ListProcedu></td>
		</tr>
		<tr>
			<td valign="top"><uc1:DownSoft id="DownSoft1" runat="server"></uc1:DownSoft></td>
			<td valign="top" colspan="2"><uc1:newsPL id="NewsPL1" runat="server"></uc1:newsPL></td>
		</tr>
		<tr>
			<td colspan="3">
				<uc1:FriendLink id="FriendLink1" runat="server"></uc1:FriendLink>
				<uc1:link id="Link1" runat="server"></uc1:link>
			</td>
		</tr>
	</table>
	<uc1:CopyRight id="CopyRight1" runat="server"></uc1:CopyRight>
</form>
</body>
</html>

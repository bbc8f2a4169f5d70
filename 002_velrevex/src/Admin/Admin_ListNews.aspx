<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_ListNews" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>新闻管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>新闻管理</h3>
<asp:DataGrid id="NewsGrid" runat="server" AutoGenerateColumns="False">
	<Columns>
		<asp:BoundColumn DataField="ArticleID" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="Title" HeaderText="标题"></asp:BoundColumn>
		<asp:BoundColumn DataField="Author" HeaderText="作者"></asp:BoundColumn>
		<asp:BoundColumn DataField="Hits" HeaderText="点击"></asp:BoundColumn>
		<asp:BoundColumn DataField="UpdateTime" HeaderText="更新时间"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ArticleID" DataNavigateUrlFormatString="Admin_EditNews.aspx?ArticleID={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="ArticleID" DataNavigateUrlFormatString="Admin_DeleteNews.aspx?ArticleID={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>

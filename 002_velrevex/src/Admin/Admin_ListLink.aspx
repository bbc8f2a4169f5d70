<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_ListLink" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>友情链接列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>友情链接列表</p>
<asp:DataGrid id="NewsGrid" runat="server" AutoGenerateColumns="False" Width="100%">
	<Columns>
		<asp:BoundColumn DataField="linkid" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="sitename" HeaderText="网站名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="name" HeaderText="分类"></asp:BoundColumn>
		<asp:BoundColumn DataField="dizhi" HeaderText="地址"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="linkid" DataNavigateUrlFormatString="Admin_EditLink.aspx?linkid={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="linkid" DataNavigateUrlFormatString="Admin_DeleteLink.aspx?linkid={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_linkLeilist" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>链接分类列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>链接分类列表</p>
<asp:DataGrid id="GonGaoGrid" runat="server" AutoGenerateColumns="False" Width="100%">
	<Columns>
		<asp:BoundColumn DataField="id" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="name" HeaderText="分类名称"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="id" DataNavigateUrlFormatString="Admin_linkleiEdit.aspx?id={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="id" DataNavigateUrlFormatString="Admin_linkleiDelete.aspx?id={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>

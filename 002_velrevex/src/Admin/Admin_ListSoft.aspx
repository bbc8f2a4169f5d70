<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_ListSoft" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>软件列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>软件列表</p>
<asp:DataGrid id="NewsGrid" runat="server" AutoGenerateColumns="False" Width="100%">
	<Columns>
		<asp:BoundColumn DataField="Soft_ID" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="Soft_Name" HeaderText="名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="UpdateTime" HeaderText="更新时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="hits" HeaderText="点击数"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="Soft_ID" DataNavigateUrlFormatString="Admin_EditSoft.aspx?Soft_ID={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="Soft_ID" DataNavigateUrlFormatString="Admin_DeleteSoft.aspx?Soft_ID={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>

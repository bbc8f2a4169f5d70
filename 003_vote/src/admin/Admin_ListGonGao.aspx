<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.admin.Admin_ListGonGao" %>
<html>
<head><title>公告管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="GonGaoGrid" runat="server" AutoGenerateColumns="False" AllowPaging="True" AllowCustomPaging="True" PageSize="10">
	<PagerStyle Mode="NumericPages" />
	<Columns>
		<asp:BoundColumn DataField="Title" HeaderText="标题" />
		<asp:BoundColumn DataField="zuozhe" HeaderText="作者" />
		<asp:BoundColumn DataField="Addtime" HeaderText="时间" />
		<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="ID" DataNavigateUrlFormatString="Admin_EditGonGao.aspx?ID={0}" HeaderText="编辑" />
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="ID" DataNavigateUrlFormatString="Admin_DeleteGonGao.aspx?ID={0}" HeaderText="删除" />
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_ListGonGao" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>公告列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>公告列表</p>
<asp:DataGrid id="GonGaoGrid" runat="server" AutoGenerateColumns="False" Width="100%">
	<Columns>
		<asp:BoundColumn DataField="ID" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="Title" HeaderText="标题"></asp:BoundColumn>
		<asp:BoundColumn DataField="zuozhe" HeaderText="作者"></asp:BoundColumn>
		<asp:BoundColumn DataField="Addtime" HeaderText="时间"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ID" DataNavigateUrlFormatString="Admin_EditGonGao.aspx?ID={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="ID" DataNavigateUrlFormatString="Admin_DeleteGonGao.aspx?ID={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>

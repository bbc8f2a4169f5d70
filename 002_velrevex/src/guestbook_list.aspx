<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.guestbook_list" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>留言管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="GonGaoGrid" runat="server" AutoGenerateColumns="False">
	<Columns>
		<asp:BoundColumn DataField="id" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="zuti" HeaderText="主题"></asp:BoundColumn>
		<asp:BoundColumn DataField="name" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="Addtime" HeaderText="留言时间"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="回复" DataNavigateUrlField="id" DataNavigateUrlFormatString="guestbook_main.aspx?id={0}" HeaderText="回复"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="id" DataNavigateUrlFormatString="guestbook_del.aspx?id={0}" HeaderText="删除"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server" PageSize="5"></webdiyer:AspNetPager>
</form>
</body>
</html>

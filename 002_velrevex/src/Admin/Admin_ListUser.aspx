<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_ListUser" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>管理员列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>管理员列表</p>
<asp:DataGrid id="ListUserGrid" runat="server" AutoGenerateColumns="False" Width="100%">
	<Columns>
		<asp:BoundColumn DataField="ID" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="AdminName" HeaderText="用户名"></asp:BoundColumn>
		<asp:BoundColumn DataField="UserName" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="Purview" HeaderText="级别"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ID" DataNavigateUrlFormatString="Admin_EditUser.aspx?ID={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="ID" DataNavigateUrlFormatString="Admin_DeleteUser.aspx?ID={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>

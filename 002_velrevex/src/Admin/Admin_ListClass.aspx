<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_ListClass" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>栏目管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>栏目管理</h3>
<asp:DataGrid id="ClassGrid" runat="server" AutoGenerateColumns="False">
	<Columns>
		<asp:BoundColumn DataField="ClassID" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="ClassName" HeaderText="栏目名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="ChannelID" HeaderText="频道"></asp:BoundColumn>
		<asp:BoundColumn DataField="ParentID" HeaderText="父栏目"></asp:BoundColumn>
		<asp:BoundColumn DataField="ReadMe" HeaderText="说明"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ClassID" DataNavigateUrlFormatString="Admin_EditClass.aspx?ClassID={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="ClassID" DataNavigateUrlFormatString="Admin_DeleteClass.aspx?ClassID={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>

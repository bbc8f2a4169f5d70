<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_ListChannel" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>频道管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>频道管理</h3>
<asp:DataGrid id="ChannelGrid" runat="server" AutoGenerateColumns="False">
	<Columns>
		<asp:BoundColumn DataField="ChannelID" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="ChannelName" HeaderText="频道名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="ReadMe" HeaderText="说明"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ChannelID" DataNavigateUrlFormatString="Admin_EditChannel.aspx?ChannelID={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="ChannelID" DataNavigateUrlFormatString="Admin_DeleteChannel.aspx?ChannelID={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>

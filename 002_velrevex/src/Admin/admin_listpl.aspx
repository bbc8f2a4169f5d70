<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.admin_listpl" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>评论列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>评论列表</p>
<asp:DataGrid id="GonGaoGrid" runat="server" AutoGenerateColumns="False" Width="100%">
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate>
				<asp:CheckBox id="selects" runat="server"></asp:CheckBox>
				<asp:Label id="seleid" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"plid") %>'></asp:Label>
			</ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="plname" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="pltime" HeaderText="时间"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="plid" DataNavigateUrlFormatString="Admin_Editpl.aspx?ID={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="plid" DataNavigateUrlFormatString="Admin_Deletepl.aspx?ID={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<asp:Button id="deleteall" runat="server" Text="删除所选"></asp:Button>
<webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager>
</form>
</body>
</html>

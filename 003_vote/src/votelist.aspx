<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.votelist" %>
<html>
<head><title>投票列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
	<PagerStyle Mode="NumericPages" />
	<Columns>
		<asp:BoundColumn DataField="voteid" HeaderText="编号" />
		<asp:BoundColumn DataField="votetitle" HeaderText="标题" />
		<asp:ButtonColumn CommandName="Delete" Text="删除" HeaderText="删除" />
		<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="voteid" DataNavigateUrlFormatString="voteedit.aspx?voteid={0}" HeaderText="编辑" />
		<asp:HyperLinkColumn Text="结果" DataNavigateUrlField="voteid" DataNavigateUrlFormatString="voteview.aspx?voteid={0}" HeaderText="结果" />
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>

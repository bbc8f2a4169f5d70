<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.votelist" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>调查管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
	<Columns>
		<asp:HyperLinkColumn DataTextField="votetitle" DataNavigateUrlField="voteid" DataNavigateUrlFormatString="voteview.aspx?voteid={0}" HeaderText="调查标题"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="voteid" DataNavigateUrlFormatString="voteedit.aspx?voteid={0}" HeaderText="编辑"></asp:HyperLinkColumn>
		<asp:ButtonColumn Text="删除" ButtonType="LinkButton" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="haha" runat="server" PageSize="5"></webdiyer:AspNetPager>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.ListChannel" %>
<%@ Register TagPrefix="uc1" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="headerChannel" Src="headerChannel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CopyRight" Src="CopyRight.ascx" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>文章列表</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:header id="Header1" runat="server"></uc1:header>
	<uc1:headerChannel id="HeaderChannel1" runat="server"></uc1:headerChannel>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%">
		<Columns>
			<asp:TemplateColumn HeaderText="标题">
				<ItemTemplate><a href='NewsView.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ArticleID") %>' target="_blank"><%# DataBinder.Eval(Container.DataItem,"Title") %></a></ItemTemplate>
			</asp:TemplateColumn>
			<asp:BoundColumn DataField="Author" HeaderText="作者"></asp:BoundColumn>
			<asp:BoundColumn DataField="UpdateTime" HeaderText="更新时间"></asp:BoundColumn>
			<asp:BoundColumn DataField="Hits" HeaderText="点击"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<webdiyer:AspNetPager id="haha" runat="server" PageSize="10"></webdiyer:AspNetPager>
	<uc1:CopyRight id="CopyRight1" runat="server"></uc1:CopyRight>
</form>
</body>
</html>

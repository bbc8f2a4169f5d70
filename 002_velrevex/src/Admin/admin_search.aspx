<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.admin_search1" %>
<html>
<head><title>新闻搜索</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:TextBox id="key_word" runat="server"></asp:TextBox>
<asp:DropDownList id="search_type" runat="server">
	<asp:ListItem Value="0">按标题</asp:ListItem>
	<asp:ListItem Value="1">按内容</asp:ListItem>
</asp:DropDownList>
<asp:Button id="Button1" runat="server" Text="搜索新闻"></asp:Button>
<asp:CustomValidator id="Cv_id" runat="server" ControlToValidate="key_word" Display="Dynamic" ErrorMessage="关键字不能含有空格、%或,"></asp:CustomValidator>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
	<Columns>
		<asp:BoundColumn DataField="ArticleID" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="Title" HeaderText="标题"></asp:BoundColumn>
		<asp:BoundColumn DataField="UpdateTime" HeaderText="更新时间"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ArticleID" DataNavigateUrlFormatString="Admin_EditNews.aspx?ArticleID={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="ArticleID" DataNavigateUrlFormatString="Admin_DeleteNews.aspx?ArticleID={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>

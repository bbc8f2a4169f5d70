<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.SY_DataListPic" %>
<b>图片新闻</b> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="SY_rpead.aspx">更多...</asp:HyperLink>
<asp:DataList id="DataList1" runat="server" RepeatColumns="7" RepeatDirection="Horizontal">
	<ItemTemplate>
		<a href='NewsView.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ArticleID") %>' target="_blank"><img src='Admin/uploadpic/<%# DataBinder.Eval(Container.DataItem,"uploadpic") %>' width="120" height="90" border="0"><br>
		<%# CutLen(DataBinder.Eval(Container.DataItem,"Title").ToString(),16) %></a>
	</ItemTemplate>
</asp:DataList>

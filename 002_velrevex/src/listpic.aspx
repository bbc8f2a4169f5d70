<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.listpic" %>
<html>
<head><title>图库</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="760" align="center">
	<tr><td><a class=Na href="default.aspx">网站首页</a>  |  图库</td></tr>
	<tr><td>
		<asp:DataList id="DataList1" runat="server" RepeatColumns="5" RepeatDirection="Horizontal" Width="100%">
			<ItemTemplate>
				<a href='NewsView.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ArticleID") %>' target="_blank"><img src='Admin/uploadpic/<%# DataBinder.Eval(Container.DataItem,"uploadpic") %>' width="120" height="90" border="0"></a><br>
				<a href='NewsView.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ArticleID") %>' target="_blank"><%# CutLen(DataBinder.Eval(Container.DataItem,"Title").ToString(),50) %></a>
			</ItemTemplate>
		</asp:DataList>
	</td></tr>
</table>
</form>
</body>
</html>

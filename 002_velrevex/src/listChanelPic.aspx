<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.listChanelPic" %>
<%@ Register TagPrefix="uc1" TagName="heardChannelPic" Src="heardChannelPic.ascx" %>
<html>
<head><title>图库</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="760" align="center">
	<tr><td><uc1:heardChannelPic id="heardChannelPic1" runat="server"></uc1:heardChannelPic></td></tr>
	<tr><td>
		<asp:DataList id="DataList1" runat="server" RepeatColumns="5" RepeatDirection="Horizontal" Width="100%">
			<ItemTemplate>
				<a href='NewsView.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ArticleID") %>' target="_blank"><img src='Admin/uploadpic/<%# DataBinder.Eval(Container.DataItem,"uploadpic") %>' width="120" height="90" border="0"></a><br>
				<a href='NewsView.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ArticleID") %>' target="_blank"><%# CutLen(DataBinder.Eval(Container.DataItem,"Title").ToString(),16) %></a>
			</ItemTemplate>
		</asp:DataList>
	</td></tr>
	<tr><td align="center">
		第<asp:Label id="Label2" runat="server"></asp:Label>页/共<asp:Label id="Label3" runat="server"></asp:Label>页
		<asp:Button id="Button3" runat="server" Text="首页"></asp:Button>
		<asp:Button id="Button1" runat="server" Text="上一页"></asp:Button>
		<asp:Button id="Button2" runat="server" Text="下一页"></asp:Button>
		<asp:Button id="Button4" runat="server" Text="尾页"></asp:Button>
		转到第<asp:TextBox id="TextBox1" runat="server" Width="30px"></asp:TextBox>页
		<asp:Button id="Button5" runat="server" Text="GO"></asp:Button>
	</td></tr>
</table>
</form>
</body>
</html>

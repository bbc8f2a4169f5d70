<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.header" %>
<table width="100%">
	<tr>
		<td><a href="<%=WebUrl%>"><img src="<%=WebLogo%>" alt="<%=WebName%>" border="0"></a> <b><%=WebName%></b></td>
		<td align="right"><a href="default.aspx">首页</a> | <a href="guestbook.aspx">留言本</a> | <a href="vote.aspx">网站调查</a></td>
	</tr>
	<tr>
		<td colspan="2">新闻：
			<asp:DataList id="DataList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
				<ItemTemplate><a href='ListChannel.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ChannelID") %>'><%# DataBinder.Eval(Container.DataItem,"ChannelName") %></a> </ItemTemplate>
			</asp:DataList>
			| 图库：
			<asp:DataList id="DataList6" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
				<ItemTemplate><a href='listChanelPic.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ChannelID") %>'><%# DataBinder.Eval(Container.DataItem,"ChannelName") %></a> </ItemTemplate>
			</asp:DataList>
			| 下载：
			<asp:DataList id="DataList7" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
				<ItemTemplate><a href='listChanelSoft.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ChannelID") %>'><%# DataBinder.Eval(Container.DataItem,"ChannelName") %></a> </ItemTemplate>
			</asp:DataList>
			| 相册：
			<asp:DataList id="DataList8" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
				<ItemTemplate><a href='listChanelPhoto.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ChannelID") %>'><%# DataBinder.Eval(Container.DataItem,"ChannelName") %></a> </ItemTemplate>
			</asp:DataList>
			| 电影：
			<asp:DataList id="DataList9" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
				<ItemTemplate><a href='listChanelMovie.aspx?id=<%# DataBinder.Eval(Container.DataItem,"ChannelID") %>'><%# DataBinder.Eval(Container.DataItem,"ChannelName") %></a> </ItemTemplate>
			</asp:DataList>
		</td>
	</tr>
</table>

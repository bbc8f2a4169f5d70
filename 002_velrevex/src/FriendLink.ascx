<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.FriendLink" %>
<b>友情链接</b><br>
<asp:DataList id="DataList1" runat="server" RepeatColumns="8" RepeatDirection="Horizontal">
	<ItemTemplate><a href='<%# DataBinder.Eval(Container.DataItem,"dizhi") %>' target="_blank" title='<%# DataBinder.Eval(Container.DataItem,"jianjie") %>'><%# DataBinder.Eval(Container.DataItem,"sitename") %></a></ItemTemplate>
</asp:DataList>

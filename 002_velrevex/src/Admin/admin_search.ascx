<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.admin_search" %>
<asp:TextBox id="key_word" runat="server" Width="100"></asp:TextBox>
<asp:DropDownList id="search_type" runat="server">
	<asp:ListItem Value="0">按标题</asp:ListItem>
	<asp:ListItem Value="1">按内容</asp:ListItem>
</asp:DropDownList>
<asp:Button id="Button1" runat="server" Text="搜索新闻"></asp:Button>
<asp:CustomValidator id="Cv_id" runat="server" ControlToValidate="key_word" Display="Dynamic" ErrorMessage="关键字不能含有%或,"></asp:CustomValidator>

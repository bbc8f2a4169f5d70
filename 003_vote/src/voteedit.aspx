<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.voteedit" %>
<html>
<head><title>编辑投票</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><asp:Label id="Label1" runat="server" Text="投票标题：" /><asp:TextBox id="txttitle" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txttitle" ErrorMessage="请输入标题" /></p>
<p><asp:Label id="Label2" runat="server" Text="投票选项（每行一项）：" /><br />
<asp:TextBox id="txtvote" runat="server" TextMode="MultiLine" Rows="10" Columns="40" />
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtvote" ErrorMessage="请输入投票选项" /></p>
<asp:Label id="Label3" runat="server" Text="推荐：" />
<asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
	<asp:ListItem Value="1">推荐</asp:ListItem>
	<asp:ListItem Value="0">不推荐</asp:ListItem>
</asp:RadioButtonList>
<asp:Button id="Button1" runat="server" Text="保存" />
</form>
</body>
</html>

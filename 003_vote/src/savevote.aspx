<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.savevote" %>
<html>
<head><title>添加投票</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><asp:Label id="Label2" runat="server" Text="投票标题：" /><asp:TextBox id="txttitle" runat="server" /></p>
<p>投票选项（每行一项，最多10项）：<br />
<asp:TextBox id="vote" runat="server" TextMode="MultiLine" Rows="10" Columns="40" />
<asp:RequiredFieldValidator id="IsnullTextbox" runat="server" ControlToValidate="vote" ErrorMessage="请输入投票选项" /></p>
<asp:RadioButtonList id="votetype" runat="server" RepeatDirection="Horizontal">
	<asp:ListItem Value="0" Selected="True">单选</asp:ListItem>
	<asp:ListItem Value="1">多选</asp:ListItem>
</asp:RadioButtonList>
<asp:Button id="Button1" runat="server" Text="提交" />
<asp:Label id="Label1" runat="server" Visible="false" Text="投票添加成功！" />
<asp:Button id="Button2" runat="server" Visible="false" CausesValidation="false" Text="返回" />
</form>
</body>
</html>

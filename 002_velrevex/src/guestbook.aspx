<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.guestbook" ValidateRequest="false" %>
<html>
<head><title>签写留言</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table>
	<tr><td>主　题：</td><td><asp:TextBox id="zuti" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="zuti" ErrorMessage="请输入主题"></asp:RequiredFieldValidator></td></tr>
	<tr><td>姓　名：</td><td><asp:TextBox id="name" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="name" ErrorMessage="请输入姓名"></asp:RequiredFieldValidator></td></tr>
	<tr><td>联系地址：</td><td><asp:TextBox id="lianxidizhi" runat="server"></asp:TextBox></td></tr>
	<tr><td>电　话：</td><td><asp:TextBox id="dianhua" runat="server"></asp:TextBox></td></tr>
	<tr><td>QQ：</td><td><asp:TextBox id="qq" runat="server"></asp:TextBox></td></tr>
	<tr><td>E-mail：</td><td><asp:TextBox id="mail" runat="server"></asp:TextBox>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="mail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="E-mail格式不正确"></asp:RegularExpressionValidator></td></tr>
	<tr><td>主　页：</td><td><asp:TextBox id="www" runat="server"></asp:TextBox>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="www" ValidationExpression="http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&amp;=]*)?" ErrorMessage="主页格式不正确"></asp:RegularExpressionValidator></td></tr>
	<tr><td>头　像：</td><td>
		<input type="radio" name="face" value="1" checked><img src="img/face1.gif">
		<input type="radio" name="face" value="2"><img src="img/face2.gif">
		<input type="radio" name="face" value="3"><img src="img/face3.gif">
		<input type="radio" name="face" value="4"><img src="img/face4.gif">
		<input type="radio" name="face" value="5"><img src="img/face5.gif">
		<input type="radio" name="face" value="6"><img src="img/face6.gif"></td></tr>
	<tr><td>内　容：</td><td><asp:TextBox id="content" runat="server" TextMode="MultiLine" Rows="8" Columns="50"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="content" ErrorMessage="请输入留言内容"></asp:RequiredFieldValidator></td></tr>
	<tr><td colspan="2"><asp:ImageButton id="ImageButton1" runat="server" AlternateText="提交"></asp:ImageButton>
		<asp:ImageButton id="ImageButton2" runat="server" AlternateText="清空" CausesValidation="False"></asp:ImageButton></td></tr>
</table>
</form>
</body>
</html>

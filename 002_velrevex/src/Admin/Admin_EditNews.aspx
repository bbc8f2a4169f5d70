<%@ Page Language="C#" AutoEventWireup="false" ValidateRequest="false" Inherits="velrevex.Admin.Admin_EditNews" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="velrevex" %>
<html>
<head><title>修改新闻</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<table>
	<tr><td colspan="2"><b>修改新闻</b></td></tr>
	<tr><td>新闻标题：</td><td><asp:TextBox id="Title" runat="server" Width="400"></asp:TextBox>
		<asp:RequiredFieldValidator id="TRr" runat="server" ControlToValidate="Title" ErrorMessage="请输入标题"></asp:RequiredFieldValidator></td></tr>
	<tr><td>转向链接：</td><td><asp:TextBox id="LinkUrl" runat="server" Width="400"></asp:TextBox></td></tr>
	<tr><td>新闻简介：</td><td><asp:TextBox id="Intro" runat="server" TextMode="MultiLine" Width="400"></asp:TextBox></td></tr>
	<tr><td>作者：</td><td><asp:TextBox id="Author" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Author" ErrorMessage="请输入作者"></asp:RequiredFieldValidator></td></tr>
	<tr><td>作者邮箱：</td><td><asp:TextBox id="MY_Email" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="MY_Email" ErrorMessage="请输入邮箱"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="MY_Email" ErrorMessage="邮箱格式不正确" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"></asp:RegularExpressionValidator></td></tr>
	<tr><td>新闻来源：</td><td><asp:TextBox id="CopyFrom" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="CopyFrom" ErrorMessage="请输入来源"></asp:RequiredFieldValidator></td></tr>
	<tr><td>来源网址：</td><td><asp:TextBox id="MY_Site" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="MY_Site" ErrorMessage="请输入网址"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="MY_Site" ErrorMessage="网址格式不正确" ValidationExpression="http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&amp;=]*)?"></asp:RegularExpressionValidator></td></tr>
	<tr><td>录入者：</td><td><asp:TextBox id="Inputer" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="Inputer" ErrorMessage="请输入录入者"></asp:RequiredFieldValidator></td></tr>
	<tr><td>QQ：</td><td><asp:TextBox id="MY_QQ" runat="server"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="MY_QQ" ErrorMessage="请输入QQ"></asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="MY_QQ" ErrorMessage="QQ号码只能是数字" ValidationExpression="\d+"></asp:RegularExpressionValidator></td></tr>
	<tr><td>推荐：</td><td><asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="1">是</asp:ListItem>
		<asp:ListItem Value="0">否</asp:ListItem>
	</asp:RadioButtonList></td></tr>
	<tr><td>热点：</td><td><asp:RadioButtonList id="RadioButtonList2" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="1">是</asp:ListItem>
		<asp:ListItem Value="0">否</asp:ListItem>
	</asp:RadioButtonList></td></tr>
	<tr><td>图片新闻：</td><td><asp:RadioButtonList id="RadioButtonList3" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="1">是</asp:ListItem>
		<asp:ListItem Value="0">否</asp:ListItem>
	</asp:RadioButtonList></td></tr>
	<tr><td>点击数：</td><td><asp:TextBox id="txthot" runat="server" Text="0"></asp:TextBox>
		<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="txthot" ErrorMessage="请输入点击数"></asp:RequiredFieldValidator></td></tr>
	<tr><td>新闻图片：</td><td><input id="File1" type="file" runat="server">
		<asp:Button id="Button2" runat="server" Text="上传图片" CausesValidation="False"></asp:Button>
		<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
		<asp:Image id="Image1" runat="server"></asp:Image></td></tr>
	<tr><td>新闻内容：</td><td><CE:Editor id="Editor1" runat="server" Width="500" Height="300"></CE:Editor></td></tr>
	<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改新闻"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

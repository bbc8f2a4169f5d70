<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_EditSoft" ValidateRequest="false" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="velrevex" %>
<html>
<head><title>修改软件</title></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<table align="center">
	<tr><td colspan="2">修改软件</td></tr>
	<tr><td>名称：</td><td><asp:TextBox id="Soft_Name" runat="server"></asp:TextBox></td></tr>
	<tr><td>网站名称：</td><td><asp:TextBox id="Soft_WebSiteName" runat="server"></asp:TextBox></td></tr>
	<tr><td>电子邮件：</td><td><asp:TextBox id="Soft_Mail" runat="server"></asp:TextBox></td></tr>
	<tr><td>开发商主页：</td><td><asp:TextBox id="Soft_WWW" runat="server"></asp:TextBox></td></tr>
	<tr><td>演示地址：</td><td><asp:TextBox id="Soft_WWWtest" runat="server"></asp:TextBox></td></tr>
	<tr><td>大小：</td><td><asp:TextBox id="Soft_daxiao" runat="server"></asp:TextBox></td></tr>
	<tr><td>运行环境：</td><td><asp:TextBox id="Soft_huanjin" runat="server"></asp:TextBox></td></tr>
	<tr><td>作者：</td><td><asp:TextBox id="Soft_admin" runat="server"></asp:TextBox></td></tr>
	<tr><td>语言：</td><td><asp:TextBox id="Soft_language" runat="server"></asp:TextBox></td></tr>
	<tr><td>解压密码：</td><td><asp:TextBox id="Soft_pass" runat="server"></asp:TextBox></td></tr>
	<tr><td>级别：</td><td><asp:TextBox id="Soft_jibie" runat="server"></asp:TextBox></td></tr>
	<tr><td>星级：</td><td><input type="radio" name="face" value="1">1 <input type="radio" name="face" value="2">2 <input type="radio" name="face" value="3">3 <input type="radio" name="face" value="4">4 <input type="radio" name="face" value="5">5</td></tr>
	<tr><td>推荐：</td><td><asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>热门：</td><td><asp:RadioButtonList id="RadioButtonList2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>点击数：</td><td><asp:TextBox id="txthot" runat="server"></asp:TextBox></td></tr>
	<tr><td>图片：</td><td><input id="File1" type="file" runat="server"> <asp:Button id="Button2" runat="server" Text="上传图片" CausesValidation="False"></asp:Button>
		<asp:TextBox id="TextBox1" runat="server"></asp:TextBox> <asp:Image id="Image1" runat="server"></asp:Image></td></tr>
	<tr><td>文件：</td><td><input id="File2" type="file" runat="server"> <asp:Button id="Button3" runat="server" Text="上传文件" CausesValidation="False"></asp:Button>
		<asp:TextBox id="Textbox5" runat="server"></asp:TextBox></td></tr>
	<tr><td>简介：</td><td><CE:Editor id="Editor1" runat="server"></CE:Editor></td></tr>
	<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

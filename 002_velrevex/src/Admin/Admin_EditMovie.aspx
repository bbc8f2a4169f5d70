<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_EditMovie" ValidateRequest="false" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="velrevex" %>
<html>
<head><title>修改影片</title></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<table align="center">
	<tr><td colspan="2">修改影片</td></tr>
	<tr><td>片名：</td><td><asp:TextBox id="Movie_Name" runat="server"></asp:TextBox></td></tr>
	<tr><td>地区：</td><td><asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem>大陆</asp:ListItem><asp:ListItem>香港</asp:ListItem><asp:ListItem>台湾</asp:ListItem><asp:ListItem>欧美</asp:ListItem><asp:ListItem>日韩</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>语言：</td><td><asp:DropDownList id="DropDownList2" runat="server"><asp:ListItem>国语</asp:ListItem><asp:ListItem>粤语</asp:ListItem><asp:ListItem>英语</asp:ListItem><asp:ListItem>日语</asp:ListItem><asp:ListItem>韩语</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>主演：</td><td><asp:TextBox id="Movie_zujiao" runat="server"></asp:TextBox></td></tr>
	<tr><td>导演：</td><td><asp:TextBox id="Movie_daoyan" runat="server"></asp:TextBox></td></tr>
	<tr><td>在线观看一：</td><td><asp:TextBox id="Movie_one" runat="server"></asp:TextBox></td></tr>
	<tr><td>在线观看二：</td><td><asp:TextBox id="Movie_two" runat="server"></asp:TextBox></td></tr>
	<tr><td>下载地址：</td><td><asp:TextBox id="Movie_download" runat="server"></asp:TextBox></td></tr>
	<tr><td>推荐：</td><td><asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>热门：</td><td><asp:RadioButtonList id="RadioButtonList2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
	<tr><td>点击数：</td><td><asp:TextBox id="txthot" runat="server"></asp:TextBox></td></tr>
	<tr><td>海报：</td><td><input id="File1" type="file" runat="server"> <asp:Button id="Button2" runat="server" Text="上传图片" CausesValidation="False"></asp:Button>
		<asp:TextBox id="Movie_loadpic" runat="server"></asp:TextBox> <asp:Image id="Image1" runat="server"></asp:Image></td></tr>
	<tr><td>简介：</td><td><CE:Editor id="Editor1" runat="server"></CE:Editor></td></tr>
	<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

<%@ Control Language="C#" AutoEventWireup="false" Inherits="vote.admin.login" %>
<p>用户名：<asp:TextBox id="UserName" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="UserName" ErrorMessage="请输入用户名" /></p>
<p>密　码：<asp:TextBox id="APassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="APassword" ErrorMessage="请输入密码" /></p>
<p>验证码：<asp:TextBox id="Crnd" runat="server" /> <asp:Label id="Label1" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Crnd" ErrorMessage="请输入验证码" /></p>
<asp:Button id="SubMit" runat="server" Text="登录" />

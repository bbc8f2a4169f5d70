<%@ Control Language="C#" AutoEventWireup="false" Inherits="vote.admin.UserReg1" %>
<p>用户名：<asp:TextBox id="UserName" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="UserName" ErrorMessage="请输入用户名" /></p>
<p>密　码：<asp:TextBox id="APassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="APassword" ErrorMessage="请输入密码" /></p>
<p>确认密码：<asp:TextBox id="CPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="CPassword" ErrorMessage="请确认密码" /></p>
<asp:Button id="SubMit" runat="server" Text="注册" />

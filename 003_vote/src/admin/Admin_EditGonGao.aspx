<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.admin.Admin_EditGonGao" ValidateRequest="false" %>
<%@ Register TagPrefix="dx" Namespace="DXControls" Assembly="vote" %>
<html>
<head><title>编辑公告</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="Label1" runat="server" Text="编辑公告" />
<p>标题：<asp:TextBox id="Title" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="请输入标题" /></p>
<p>作者：<asp:TextBox id="zuozhe" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="zuozhe" ErrorMessage="请输入作者" /></p>
<p>时间：<asp:TextBox id="Addtime" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Addtime" ErrorMessage="请输入时间" /></p>
<p>内容：<br /><dx:DXTB id="GonGao" runat="server" Rows="10" Columns="60" /></p>
<asp:Button id="Submit" runat="server" Text="保存" />
</form>
</body>
</html>
